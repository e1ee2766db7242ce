using UnityEngine;

/// <summary>
/// Logs the world hit point sent by InputManager for the clicked object.
/// </summary>
public class OnTouchDownDebug : MonoBehaviour {
  void OnTouchDown(Vector3 mousePosition) {
    Debug.Log("We got touched at: " + mousePosition); // this should appear in the Unity console.
  }
}
