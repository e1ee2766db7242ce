using UnityEngine;


/// <summary>
/// Homes on whichever object FindGameObjectWithTag returns for "Player", turning to face it and
/// moving along its forward axis at projSpeed.
/// </summary>
public class TrackPlayer : MonoBehaviour
{
	public float rotateSpeed = 1f; 
	public float projSpeed = 5f;
	
	// Start is called before the first frame update
	void Start()
    {	
		
    }

    // Update is called once per frame
    void Update()
    {	
		GameObject go = GameObject.FindGameObjectWithTag("Player");
		// With no tagged player present the projectile stays where it is.
		if (go != null)
		{
			Vector3 playerPosition = go.transform.position;
			transform.LookAt(playerPosition);
			transform.position += transform.forward * 1 * Time.deltaTime * projSpeed;
		}
	}
	
}
