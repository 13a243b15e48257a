/*
 * Builds a looping backdrop of ground, cloud and mountain pieces and scrolls them each frame by
 * the shared track speed. During a run it also adds that distance to the score. Start lays out
 * each set in a row along z, spaced by its length. Update moves each piece, and when a piece's z
 * falls below a threshold, it jumps back by the length of the whole row. The set therefore repeats
 * without creating new instances.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class GroundManager : MonoBehaviour {

	public Transform groundPrefab;
	public Transform cloudPrefab;
	public Transform mountainPrefab;
	public int groundInstanceMax;
	public int cloudInstanceMax;
	public int mountainInstanceMax;
	public float groundLength;
	public float cloudLength;
	public float mountainLength;
	public Vector3 startPos;
	public Vector3 skyStartPos;
	private Vector3 nextPos;

	public float recycleOffset;
	private Queue<Transform> groundQueue;
	private Queue<Transform> cloudQueue;
	private Queue<Transform> mountainQueue;
	
	void Start () {
		groundQueue = new Queue<Transform>(groundInstanceMax);
		nextPos = startPos;
		for (int i = 0; i < groundInstanceMax; i++) {
			Transform g = (Transform) Instantiate(groundPrefab);
			g.localPosition = nextPos;
			nextPos.z += groundLength;
			groundQueue.Enqueue(g);
		}

		cloudQueue = new Queue<Transform>(cloudInstanceMax);
		nextPos = skyStartPos;
		for (int i = 0; i < cloudInstanceMax; i++) {
			Transform c = (Transform) Instantiate(cloudPrefab);
			c.localPosition = nextPos;
			// The integer overload of Random.Range excludes its upper bound, so each cloud is
			// offset by -20 to 19 units.
			c.Translate(0, 0, Random.Range(-20, 20));
			float ran = Random.Range(0.5f, 0.9f);
			c.localScale = new Vector3(ran, ran, ran);
			nextPos.z += cloudLength;
			cloudQueue.Enqueue(c);
		}

		mountainQueue = new Queue<Transform>(mountainInstanceMax);
		nextPos = skyStartPos;
		for (int i = 0; i < mountainInstanceMax; i++) {
			Transform m = (Transform) Instantiate(mountainPrefab);
			m.localPosition = nextPos;
			m.Translate(0, 0, Random.Range(-20, 20));
			float ran2 = Random.Range(0.5f, 0.9f);
			m.localScale = new Vector3(ran2, ran2, ran2);
			nextPos.z += mountainLength;
			mountainQueue.Enqueue(m);
		}
	}
	
	void Update () {
		float distance = GameManager.gm.trackSpeed * GameManager.gm.gameSpeed * Time.deltaTime;
		if (GameManager.gm.gameState == GameManager.GAME) {
			GameManager.gm.AddScore(distance);
		}
		foreach (Transform g in groundQueue) {
			g.transform.Translate(0, distance, 0);
			if (g.localPosition.z < recycleOffset) {
				// Example: with groundLength 10 and groundInstanceMax 5, a recycled piece jumps
				// back 50 units, behind the last piece in the row.
				g.transform.Translate(0, -groundLength * groundInstanceMax, 0);
			}
		}
		foreach (Transform c in cloudQueue) {
			// Clouds and mountains move at half the ground's distance. They recycle at six times
			// the ground threshold.
			c.transform.Translate(0, distance / 2, 0);
			if (c.localPosition.z < recycleOffset * 6) {
				c.transform.Translate(0, -cloudLength * cloudInstanceMax, 0);
			}
		}
		foreach (Transform m in mountainQueue) {
			m.transform.Translate(0, distance / 2, 0);
			if (m.localPosition.z < recycleOffset * 6) {
				m.transform.Translate(0, -mountainLength * mountainInstanceMax, 0);
			}
		}
	}
}
