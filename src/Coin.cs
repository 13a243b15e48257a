/*
 * Scrolls a collectible toward negative z at track speed and destroys it past z = -25. On its
 * first Player contact it plays its audio, adds 100 points and spawns a particle parented to the
 * coin. The hit flag blocks repeated awards.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	public float speed;
	public Transform coinParticle;
	private bool hit;
	
	void Start () {
		
	}
	
	void Update () {
		rigidbody.transform.Translate(0, 0, - speed * GameManager.gm.trackSpeed * GameManager.gm.gameSpeed * Time.deltaTime);

		if (transform.localPosition.z < -25) {
			Destroy(gameObject);
		}
	}
	
	
	void FixedUpdate () {
		
	}
	
	void OnCollisionEnter (Collision collision) {
		
	}
	
	void OnTriggerEnter (Collider collider) {
		if (!hit && collider.gameObject.CompareTag("Player")) {
			audio.Play();
			GameManager.gm.AddScore(100);
			Transform p = Instantiate(coinParticle) as Transform;
			p.transform.localPosition = transform.localPosition;
			p.transform.parent = this.transform;
			hit = true;
		}
	}
}
