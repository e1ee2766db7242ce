using UnityEngine;

/// <summary>
/// Removes its object one second after it starts.
/// </summary>
public class SelfDestruct : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("Delete", 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void Delete()
    {
        Destroy(gameObject);
    }
    
}
