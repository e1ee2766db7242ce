using UnityEngine;

public class Camerafollow : MonoBehaviour
{
    public Transform followObject;
    private Vector3 initialOffset;
    // Start is called before the first frame update
    void Start()
    {
        // The offset is captured once at start, so the camera keeps that exact distance from
        // followObject thereafter.
        initialOffset = transform.position - followObject.transform.position;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        transform.position = followObject.transform.position + initialOffset;
    }
}
