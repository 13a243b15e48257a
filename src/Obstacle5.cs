/*
 * Moves a barrage obstacle toward the player along negative z, with a trail object spawned in
 * Start whose local position is matched to its own every frame. Past z -25, obstacle and trail are
 * destroyed together. Touching the Player spawns a particle, reports death through GameManager and
 * sets hit, which makes it also rise slowly.
 */
using UnityEngine;

public class Obstacle5 : MonoBehaviour {

	public float speed;
	
	public Transform obstacle1Particle;
	
	public Transform barrageTrail;
	private Transform barrageTrailInstance;
	
	private bool hit;
	
	// Use this for initialization
	void Start () 
	{
		barrageTrailInstance = Instantiate(barrageTrail) as Transform;
		barrageTrailInstance.transform.localPosition = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (barrageTrailInstance != null)
		{
			barrageTrailInstance.transform.localPosition = transform.localPosition;
		}
		
		rigidbody.transform.Translate(0, 0 , -speed * GameManager.gm.trackSpeed * GameManager.gm.gameSpeed * Time.deltaTime);
		
		if (hit)
		{
			rigidbody.transform.Translate(0, 0.5f * GameManager.gm.gameSpeed * Time.deltaTime, 0); 
		}
		
		if (transform.localPosition.z < -25)
		{
			Destroy(barrageTrailInstance.gameObject);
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
