/*
 * Moves a projectile toward negative z at the shared track speed. Each frame it also drifts
 * sideways by a fixed random amount. It keeps a separately spawned trail object on its position
 * and removes both once it passes z = -25. Touching a Player-tagged collider spawns a death effect
 * and reports the death to GameManager.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	public float speed;
	private float targX;
	private bool hit;
	public float mothershipHangPosition;

	public Transform deathParticle;
	public Transform bulletTrail;
	private Transform bulletTrailInstance;
	
	// Use this for initialization
	void Start () {
		targX = Random.Range(-GameManager.gm.trackWidth / 2, GameManager.gm.trackWidth / 2);
		mothershipHangPosition = 80;
		// The sideways step is applied every frame and is not scaled by time. Example: trackWidth
		// 16 gives targX in -8..8, and dividing by 80 gives at most 0.1 units per frame.
		targX /= mothershipHangPosition;
		
		bulletTrailInstance = Instantiate(bulletTrail) as Transform;
		bulletTrailInstance.transform.localPosition = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		if (bulletTrailInstance != null) {
			bulletTrailInstance.transform.localPosition = transform.localPosition;
		}
		rigidbody.transform.Translate(targX, 0, - speed * GameManager.gm.trackSpeed * GameManager.gm.gameSpeed * Time.deltaTime);

		if (transform.localPosition.z < -25) {
			Destroy(bulletTrailInstance.gameObject);
			Destroy(gameObject);
		}
	}
	
	
	void OnTriggerEnter (Collider collider) {
		if (collider.gameObject.CompareTag("Player")) {
			Transform p = Instantiate(deathParticle) as Transform;
			p.transform.localPosition = transform.localPosition;
			hit = true;
			
			GameManager.gm.OnDeath();
		}
	}
}
