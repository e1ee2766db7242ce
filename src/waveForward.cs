using UnityEngine;

/// <summary>
/// Travels along its own right axis, so the spawn rotation sets its direction.
/// </summary>
public class waveForward : MonoBehaviour
{
    // Start is called before the first frame update
    public float Speed = 5;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += transform.right * Speed * Time.deltaTime;
    }
}
