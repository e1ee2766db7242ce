using UnityEngine;

public class playDust : MonoBehaviour
{
    /// <summary>
    /// Requires an Animator on this object with a state named "dustanimation".
    /// </summary>
    public void playDustAnimation()
    {
        GetComponent<Animator>().Play("dustanimation");
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
