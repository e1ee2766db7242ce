using UnityEngine;

public class RainbowEffect : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each channel is 0 or 1 as an integer, so the colour jumps among eight pure colours every
        // frame.
        GetComponent<Renderer>().material.color = new Color(Random.Range(0, 2), Random.Range(0, 2), Random.Range(0, 2));
    }
}
