using UnityEngine;

public class TransitionStage : MonoBehaviour
{
    private Animator myAnim;
    void Start()
    {
        myAnim = GetComponent<Animator>();
    }
    /// <summary>
    /// Called by name through SendMessage, so renaming it silently stops the transition.
    /// </summary>
    public void playAnim()
    {
        myAnim.Play("transition");
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
