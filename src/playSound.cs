/*
 * Start fetches the AudioSource that playMySound uses, so Start must run first. Clips are picked
 * from mySounds by index.
 */
using UnityEngine;

public class playSound : MonoBehaviour
{
    public AudioClip[] mySounds;
    AudioSource mySource;
    
    public void playMySound(int soundID)
    {
        mySource.PlayOneShot(mySounds[soundID]);
    }
    void Start()
    {
        mySource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
