using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Receives the player's messages: spawnProjectile and activateMove from the activateMove relay,
/// GameOver from PlayerHealth.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public GameObject projectile;
    public bool canMove;

    /// <summary>
    /// The copy takes the player's rotation, so waveForward on it travels the way the player faces.
    /// </summary>
    public void spawnProjectile()
    {
        Instantiate(projectile, transform.position, transform.rotation);
    }
    /// <summary>
    /// The attack animation's last event frees the player to move.
    /// </summary>
    public void activateMove()
    {
        canMove = true;
    }
    public void GameOver()
    {
        SceneManager.LoadScene("menu");
    }
}
