using UnityEngine;
using UnityEngine.SceneManagement;

public class returnToTitle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Escape loads the scene named "menu" from any scene holding this component; the name must
        // match a scene in the build.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("menu");
        }
    }
}
