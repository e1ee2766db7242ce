using UnityEngine;

/// <summary>
/// Receives SpawnDebris and spawnBomb (sent by BossAnimHandler) and puts a copy of the prefab at the
/// spawner's position.
/// </summary>
public class DebrisSpawner : MonoBehaviour
{
    public GameObject debris;
    public GameObject bomb;

    public void SpawnDebris()
    {
        Instantiate(debris, transform.position, Quaternion.identity);
    }
    public void spawnBomb()
    {
        Instantiate(bomb, transform.position, Quaternion.identity);
    }
}
