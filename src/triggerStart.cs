/*
 * When a Player-tagged object collides with it, this turns on the mHP, bar, boss and bossAudio
 * objects. It then destroys itself, so this can happen only once.
 */
using UnityEngine;

public class triggerStart : MonoBehaviour
{
    public GameObject bar;
    public GameObject boss;
    public GameObject mHP;
    public GameObject bossAudio;
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            mHP.SetActive(true);
            bar.SetActive(true);
            boss.SetActive(true);
            bossAudio.SetActive(true);
            Destroy(gameObject);
        }
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
