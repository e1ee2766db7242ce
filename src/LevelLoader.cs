using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    public GameObject trans;
    public string levelName;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void loadNext()
    {
        SceneManager.LoadScene(levelName);
    }
    /// <summary>
    /// Fires once per player contact; each contact schedules another scene load three seconds later
    /// while the transition animation plays.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            trans.SendMessage("playAnim");
            Invoke("loadNext", 3);
        }
    }
}
