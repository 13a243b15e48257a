/*
 * Moves an obstacle toward the player along negative z while drifting sideways, turning back once
 * its x passes ±8. Touching the Player spawns a particle, reports death through GameManager and
 * sets hit, making it rise fast at 20 units a second times gameSpeed. Past z -25 it is destroyed.
 */
using UnityEngine;

public class Obstacle2 : MonoBehaviour {

	public float speed;
	
	public Transform obstacle1Particle;
	
	private bool hit;
	
	private float hSpeed;
	
	// Use this for initialization
	void Start () 
	{
		// Picks the drift's starting side, with close to even odds.
		if (Random.Range(0,100) > 50)
		{
			hSpeed = 0.05f;
		}
		else
		{
			hSpeed = -0.05f;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		rigidbody.transform.Translate(hSpeed * GameManager.gm.trackSpeed * GameManager.gm.gameSpeed * 
		                            Time.deltaTime, 0, - speed * GameManager.gm.trackSpeed * GameManager.gm.gameSpeed * Time.deltaTime);
		
		if (Mathf.Abs(rigidbody.transform.localPosition.x) > 8)
		{
			hSpeed = -hSpeed;
		}
		
		if (hit)
		{
			rigidbody.transform.Translate(0, 20 * GameManager.gm.gameSpeed * Time.deltaTime, 0); 
		}
		
		if (transform.localPosition.z < -25)
		{
			Destroy(gameObject);
		}
	}
	
	
	void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.CompareTag("Player"))
		{
			Transform particleInstance = Instantiate(obstacle1Particle) as Transform;
			particleInstance.transform.localPosition = transform.localPosition;
			
			hit = true;
			
			GameManager.gm.OnDeath();
		}
	}
}
