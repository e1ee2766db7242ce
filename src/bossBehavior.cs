using UnityEngine;

/// <summary>
/// Once startAI has been called, picks a move, plays it, then waits waitFor seconds before choosing
/// again, until the final phase's move.
/// </summary>
public class bossBehavior : MonoBehaviour
{
    private bool AIstart = false;
    private bool isAlive = true;
    private bool isMoving = false;
    private int bossState = 0;
    public int currentPhase;
    public int currentMove;
    public float waitFor = 3;
    public float[] waitTimes;
    public float currCount = 0;
    public void startAI()
    {
        AIstart = true;
    }
    public void changePhase()
    {
        currentPhase++;
        // waitTimes needs an entry for every phase reached, otherwise this throws IndexOutOfRange.
        waitFor = waitTimes[currentPhase];
    }
    public void doCurrentMove(int cMove)
    {
        SendMessage("playMove", cMove);
    }
    public void chooseMove()
    {
        Debug.Log(currentPhase);
        if(currentPhase == 0)
        {
            // The upper bound of the integer Random.Range is exclusive, so phase 0 picks 0 or 1,
            // phase 1 picks 0 to 3, phase 2 picks 0 to 4.
            currentMove = Random.Range(0, 2);
        }
        else if (currentPhase == 1)
        {
            currentMove = Random.Range(0, 4);
        }
        else if (currentPhase == 2)
        {
            currentMove = Random.Range(0, 5);
        }
        else if(currentPhase == 3)
        {
            // The final phase plays move 5 once: the boss is then dead and chooses no more.
            currentMove = 5;
            isAlive = false;
        }
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (AIstart && isAlive)
        {
            if (isMoving == false)
            {
                // A phase outside 0..3 leaves currentMove unchanged, so the previous move repeats.
                chooseMove();
                isMoving = true;
                doCurrentMove(currentMove);
            }
            else
            {
                currCount += 1 * Time.deltaTime;
                if (currCount >= waitFor && isAlive == true)
                {
                    isMoving = false;
                    currCount = 0;
                }
            }
        }
    }
}
