/*
 * Logs the width and height of the sprite's bounds once, at start.
 */
using UnityEngine;

public class showstatus : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        float panjang = this.gameObject.GetComponent<SpriteRenderer>().sprite.bounds.size.x;
        float lebar = this.gameObject.GetComponent<SpriteRenderer>().sprite.bounds.size.y;
        print("panjang=" + panjang);
        print("lebar=" + lebar);
    }
}
