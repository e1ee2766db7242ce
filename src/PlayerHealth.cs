/*
 * Tracks health out of a maximum of 2 and changes a UI image's color in stages. Each time
 * DealDamage empties health, it counts a stage, recolors the image and refills health. The third
 * stage sends GameOver to the player object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    public Image playerHealthColor;
    public GameObject player;
    private float currentHealth;
    private float maxHealth;
    private float healthTransition;
    // Start is called before the first frame update
    void Start()
    {
        maxHealth = 2;
        healthTransition = 0;
        currentHealth = maxHealth;
        playerHealthColor.color = Color.green;
    }

    // Update is called once per frame
    void Update()
    {    
    }
    public void DealDamage(float damageValue)
    {
        currentHealth -= damageValue;
        // Extra damage is dropped: a hit of 5 from full health counts one stage, not several.
        if(currentHealth <= 0)
        {
            healthTransition++;
            ChangeColor();
            currentHealth = maxHealth;
        }  
    }

    private float CalculateHealth()
    {
        return currentHealth / maxHealth;
    }
    void ChangeColor()
    {
        if(healthTransition == 1)
        {
            // Color.Lerp clamps t to 1, so this sets plain yellow.
            playerHealthColor.color = Color.Lerp(Color.green, Color.yellow, 5);
        }
        if (healthTransition == 2)
        {
            playerHealthColor.color = Color.Lerp(Color.yellow, Color.red, 5);
        }
        if (healthTransition == 3)
        {
            playerHealthColor.color = Color.Lerp(Color.red, Color.black, 5);
            Gameover();
        }
    }
    void Gameover()
    {
        player.SendMessage("GameOver");
    }
}
