/*
 * Moves an obstacle toward the player along negative z, scaled by track and game speed, and
 * destroys it past z -25. Touching the Player spawns a particle, reports death through GameManager
 * and sets hit, so it then also rises slowly.
 */
using UnityEngine;

public class Obstacle1 : MonoBehaviour {

	public float speed;
	
	public Transform obstacle1Particle;
		
	private bool hit;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		rigidbody.transform.Translate(0, 0, -speed * GameManager.gm.trackSpeed * GameManager.gm.gameSpeed * Time.deltaTime);
		
		if (hit)
		{
			rigidbody.transform.Translate(0, 0.5f * GameManager.gm.gameSpeed * Time.deltaTime, 0); 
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
