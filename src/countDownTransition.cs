/*
 * Leaves the current scene for levelName. With isCount set, it waits endCount (10) seconds;
 * otherwise it waits for any key press. Either way it plays the fadeBlack animation on the fade
 * object and loads the level three seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class countDownTransition : MonoBehaviour
{
    // Start is called before the first frame update
    private float currCount = 0;
    private float endCount = 10;
    public GameObject fade;
    public bool isCount = true;
    public string levelName;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!isCount)
        {
            if (Input.anyKeyDown)
            {
                fade.GetComponent<Animator>().Play("fadeBlack");
                // Invoke delays the load so the fade animation can play first.
                Invoke("loadLevel", 3);
            }
        }
        else
        {
            currCount += 1 * Time.deltaTime;
            if (currCount >= endCount)
            {
                fade.GetComponent<Animator>().Play("fadeBlack");
                Invoke("loadLevel", 3);
            }
        }
        
    }

    void loadLevel()
    {
        SceneManager.LoadScene(levelName);
    }
}
