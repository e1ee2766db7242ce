using UnityEngine;

/// <summary>
/// Relays animation-event calls to playerChar by message name; playerChar must have receivers with
/// these names.
/// </summary>
public class activateMove : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject playerChar;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void waveAttack()
    {
        playerChar.SendMessage("spawnProjectile");
    }
    public void activateMovement()
    {
        playerChar.SendMessage("activateMove");
    }
    
}
