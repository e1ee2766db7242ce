using UnityEngine;

public class InputManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Uses 3D physics, so only objects with 3D colliders receive the message; 2D colliders are
        // not hit.
        RaycastHit hit;
     if( Input.GetMouseButtonDown(0) &&
         Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) )
     {
       // DontRequireReceiver lets objects without an OnTouchDown method be clicked without an
       // error.
       hit.collider.gameObject.SendMessage("OnTouchDown", hit.point, SendMessageOptions.DontRequireReceiver);
     }
    }
}
