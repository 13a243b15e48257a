/*
 * Moves a meteor toward the player along negative z, dragging a trail object created in Start and
 * copying its world position every frame. Past z -25, meteor and trail are destroyed together.
 * Touching the Player spawns a particle, reports death through GameManager and sets hit, after
 * which it also rises slowly.
 */
using UnityEngine;

public class Obstacle3 : MonoBehaviour {

	public float speed;
	
	public Transform obstacle1Particle;
	
	public Transform meteorTrail;
	/// <summary>
	/// Owned by this meteor and destroyed along with it.
	/// </summary>
	private Transform meteorTrailInstance;
	
	private bool hit;
	
	// Use this for initialization
	void Start () 
	{
		meteorTrailInstance = Instantiate(meteorTrail) as Transform;
		meteorTrailInstance.transform.position = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (meteorTrailInstance != null)
		{
			meteorTrailInstance.transform.position = transform.position;
		}
		
		
		rigidbody.transform.Translate(0, 0, -speed * GameManager.gm.trackSpeed * GameManager.gm.gameSpeed * Time.deltaTime);
		
		if (hit)
		{
			rigidbody.transform.Translate(0, 0.5f * GameManager.gm.gameSpeed * Time.deltaTime, 0); 
		}
		
		if (transform.localPosition.z < -25)
		{
			Destroy(meteorTrailInstance.gameObject);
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
