/*
 * Drives the mothership from hangTimer. It flies in along negative z until it reaches
 * hangPosition, snaps there if it overshot, and then spins at 50 degrees a second. Between 1
 * second and hangDuration minus 1, it fires three bullets from its hang point every
 * attackFrequency seconds. After hangDuration plus 1 it rises instead, even if it never reached
 * its spot, and it is destroyed above y 70.
 */
using UnityEngine;

public class Obstacle6 : MonoBehaviour {

	
	public float speed;
	
	public Transform obstacle6Particle;
	
	private bool hit;

	public float hangPosition;
	private Vector3 hangVector;
	
	public float hangDuration;
	private float hangTimer;
	
	public float attackFrequency;
	private float attackTimer;
	public Transform bulletPrefab;
	
	// Use this for initialization
	void Start () 
	{
		hangTimer = 0;
		attackTimer = 0;
		hangVector = new Vector3(0,3.0f,hangPosition);	
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		hangTimer += Time.deltaTime;
		
		if (hangTimer > hangDuration + 1 )
		{
			rigidbody.transform.Translate(0, 0.1f * GameManager.gm.gameSpeed * Time.deltaTime, 0);
		}
		else 
		{
			if (rigidbody.transform.position.z > hangPosition)
			{
				rigidbody.transform.Translate(0, 0 , -speed * GameManager.gm.trackSpeed * GameManager.gm.gameSpeed * Time.deltaTime);
			}
			else
			{
				if (rigidbody.transform.position.z < hangPosition)
				{
					rigidbody.transform.position = hangVector;
				}
				
				rigidbody.transform.Rotate(0, 50 * Time.deltaTime, 0);
				
				if ( hangTimer > 1 && hangTimer < hangDuration - 1)
				{
					attackTimer += Time.deltaTime;
					
					if (attackTimer > attackFrequency)
					{
						audio.Play();
						
						for (int i = 0; i < 3; i ++)
						{
							Transform bullet = Instantiate(bulletPrefab) as Transform;
							bullet.transform.localPosition = new Vector3(0,3.0f,hangPosition);
						}
						
						attackTimer = 0;
						
					}
				}
			}
		}
		
		if (transform.localPosition.y > 70)
		{
			Destroy(gameObject);
		}
		
	}
}
