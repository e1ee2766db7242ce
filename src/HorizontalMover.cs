using UnityEngine;

/// <summary>
/// Waits stateDelay seconds in state 0, then moves left along its own right axis every frame; any
/// other state does nothing.
/// </summary>
public class HorizontalMover : MonoBehaviour
{
    public float speed = 10;
    public float stateDelay = 1;
    public int currState;
    float stateCount = 0;

    void checkState()
    {
        if (currState == 0)
        {
            stateCount += 1*Time.deltaTime;
            if (stateCount >= stateDelay)
            {
                currState++;
            }
        }
        else if (currState == 1)
        {
            transform.position -= transform.right * speed * Time.deltaTime;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        checkState();
    }
}
