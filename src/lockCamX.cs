/*
 * Moves the camera along x at camSpeed toward one player, or toward the midpoint of player[0] and
 * player[1] when twoPlayers is set. It moves right only while x is at most 0.9 and left only while
 * x is at least -8.
 */
using UnityEngine;

public class lockCamX : MonoBehaviour
{
    // Start is called before the first frame update
    public bool twoPlayers;
    public GameObject[] player;
    public float camSpeed = 5;
    public float camThresh = .5f;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!twoPlayers)
        {
            // camThresh is a dead zone: with the camera at 0 and the player at 0.7, 0.7 - 0.5 > 0,
            // so the camera moves right. At 0.3 it stays still.
            if (player[0].transform.position.x - camThresh > transform.position.x && transform.position.x <= .9)
            {
                transform.position += Vector3.right * camSpeed * Time.deltaTime;
            }
            else if (player[0].transform.position.x + camThresh < transform.position.x)
            {
                if (transform.position.x >= -8)
                {
                    transform.position += Vector3.left * camSpeed * Time.deltaTime;
                }
            }
        }
        else
        {
            // The two players' x values are averaged; for example, 2 and 4 give a target of 3.
            if (((player[0].transform.position.x + player[1].transform.position.x) / 2) - camThresh > transform.position.x && transform.position.x <= .9)
            {
                transform.position += Vector3.right * camSpeed * Time.deltaTime;
            }
            else if (((player[0].transform.position.x + player[1].transform.position.x) / 2) + camThresh < transform.position.x)
            {
                if (transform.position.x >= -8)
                {
                    transform.position += Vector3.left * camSpeed * Time.deltaTime;
                }
            }
        }
        

        
    }
}
