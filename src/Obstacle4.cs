using UnityEngine;

/// <summary>
/// Accelerates toward the player as it ages.
/// </summary>
public class Obstacle4 : MonoBehaviour {

	public float speed;
	
	public Transform obstacle4Particle;
	
	private bool hit;
	
	private float life;
	
	// Use this for initialization
	void Start () 
	{
		// A random starting age staggers the speed-up between instances.
		life = Random.Range(0.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		life += Time.deltaTime;
		
		// The life² speed-up is 0.06 a frame at 60 frames a second, scaled by deltaTime so it
		// holds at any frame rate.
		rigidbody.transform.Translate(0, 0, -speed * GameManager.gm.trackSpeed * GameManager.gm.gameSpeed * Time.deltaTime - life * life * 0.06f * Time.deltaTime * 60);
		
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
			Transform particleInstance = Instantiate(obstacle4Particle) as Transform;
			particleInstance.transform.localPosition = transform.localPosition;
			
			hit = true;
			
			GameManager.gm.OnDeath();
		}
	}
}
