/*
 * Pins the object's x position to 9, keeping its y and z.
 */
using UnityEngine;

public class posisigem : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        transform.position = new Vector3(9f, gameObject.transform.position.y, gameObject.transform.position.z);
    }
}
