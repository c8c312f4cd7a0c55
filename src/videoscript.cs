/*
 * Plays video1.mp4 from the persistent data folder full screen as soon as the object starts.
 */
using UnityEngine;
[RequireComponent(typeof(AudioSource))]
public class videoscript : MonoBehaviour {
  
  string urlandro;
  
  // Use this for initialization
  void Start () {
      string url = "file:///" + Application.persistentDataPath + "/video1.mp4";
      Handheld.PlayFullScreenMovie(url);
  }
}
