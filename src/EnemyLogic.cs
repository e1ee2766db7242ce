using UnityEngine;

public class EnemyLogic : MonoBehaviour
{
    public Rigidbody2D bloodCube;
    public int bloodAmount = 100;
    public float bloodForce = 100;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Spawns bloodAmount pushed copies of bloodCube on any trigger contact, then destroys itself.
    /// </summary>
    void OnTriggerEnter2D()
    {
        for(int i = 0; i < bloodAmount;i++)
        {
            Rigidbody2D bloodClone = Instantiate(bloodCube, transform.position, Quaternion.identity);
            // onUnitSphere also has a Z part, which a 2D body ignores, so pushes vary in strength
            // as well as direction.
            bloodClone.AddForce(Random.onUnitSphere * bloodForce);
        }
        Destroy(gameObject);
    }
}
