/*
 * Drives a boss's Animator by move number and forwards effect requests (dust, stomp sound, camera
 * shake, debris, bombs) to other objects by SendMessage method name. The ending is timed by
 * Invoke: playMove(5) or removeBar starts a delay, then thankYouFor plays a fade, and loadNext
 * loads the "thankYou" scene three seconds later.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class BossAnimHandler : MonoBehaviour
{
    public GameObject debrisSpawn;
    public GameObject mySoundSource;
    public GameObject bossBar;
    public GameObject[] parts;
    public GameObject fade;
    public GameObject dustClouds1;
    public GameObject dustClouds2;
    private Animator anim;
    private string bossState = "Idle";

    public void removeBar()
    {
        bossBar.GetComponent<Animator>().Play("BossBarExit");
        // Invoke finds the method by its name, so renaming thankYouFor silently breaks this delay.
        Invoke("thankYouFor", 5f);
    }
    public void dust1()
    {
        dustClouds1.SendMessage("playDustAnimation");
    }

    public void dust2()
    {
        dustClouds2.SendMessage("playDustAnimation");
    }

    public void playStomp()
    {
        mySoundSource.SendMessage("playMySound", 2);
    }

    private void checkBossState()
    {
        bossState = "raiseArm";
    }

    public void spawnRHand()
    {
        // parts must hold at least five entries, since index 4 is instantiated.
        Instantiate(parts[4]);
    }
    public void shakeMain()
    {
        Camera.main.SendMessage("PlayShake");
    }
    public void spawnRocks()
    {
        debrisSpawn.SendMessage("SpawnDebris");
    }
    public void spawnBomb()
    {
        debrisSpawn.SendMessage("spawnBomb");
    }
    void Start()
    {
        // anim is null until Start runs, so playMove called earlier would throw.
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        checkBossState();
    }

    private void processAnim()
    {
        anim.Play("raiseArmR");
    }
    private void loadNext()
    {
        SceneManager.LoadScene("thankYou");
    }
    public void thankYouFor()
    {
        fade.GetComponent<Animator>().Play("FadeBlack");
        Invoke("loadNext", 3f);
    }

    /// <summary>
    /// Values outside 0 to 5 match no branch and leave the animation unchanged.
    /// </summary>
    public void playMove(int moveID)
    {
        if(moveID == 0)
        {
            anim.Play("raiseArmR");
        }
        if (moveID == 1)
        {
            anim.Play("raiseArmL");
        }
        if (moveID == 2)
        {
            anim.Play("SwipeAttackR");
        }
        if (moveID == 3)
        {
            anim.Play("SwipeAttack");
        }
        if (moveID == 4)
        {
            anim.Play("ThrowBomb");
        }
        if (moveID == 5)
        {
            anim.Play("death");
            // Death to scene change takes 13 seconds: 10 here plus 3 in thankYouFor.
            Invoke("thankYouFor", 10f);
        }


    }
}
