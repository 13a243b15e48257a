/*
 * Drives the camera toward a position and look-at point chosen by GameManager.gameState. The
 * in-progress values live in GameManager.camLoc and camFoc, so GoToMenu and GoToGame can retarget
 * them from anywhere. Each state lerps a fraction of the remaining gap per frame and stops once
 * within 0.1 units. After Shake, the dead state briefly jitters the focus point. The camera is
 * then placed at camLoc and aimed at camFoc.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {

	public Camera cam;
	private bool flgCamMove;
	public float tmrCamMove;
	public float tmrMaxCamMove;

	private float camShakeTimer;
	private float camShakeDuration = 0.2f;
	private bool camShake;
	
	
	/// <summary>
	/// Restarts the jitter window. It only has an effect while the state is dead and the camera is
	/// still more than 0.1 from camLocDead.
	/// </summary>
	public void Shake() {
		camShakeTimer = 0;
		camShake = true;
	}
	
	public static void GoToMenu() {
		GameManager.gm.camLoc = GameManager.gm.camLocMenu;
		GameManager.gm.camFoc = GameManager.gm.camFocMenu;
	}
	
	public static void GoToGame() {
		GameManager.gm.camLoc = GameManager.gm.camLocGame;
		GameManager.gm.camFoc = GameManager.gm.camFocGame;
	}
	
	// Use this for initialization
	void Start () {
		GameManager.gm.camLoc = new Vector3();
		GameManager.gm.camFoc = new Vector3();
		tmrCamMove = 0;
		flgCamMove = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (flgCamMove) {
			// This timer advances by a fixed 0.1 per frame, not by elapsed time, and resets after
			// it exceeds tmrMaxCamMove.
			tmrCamMove += 0.1f;
		}
		
		if (tmrCamMove > tmrMaxCamMove ) {
			flgCamMove = false;
			tmrCamMove = 0;
		}
		
		switch (GameManager.gm.gameState) {
		case "menu":
			if (Vector3.Distance(GameManager.gm.camLocMenu, GameManager.gm.camLoc) > 0.1f) {
				flgCamMove = true;
				// Lerping by 2 * deltaTime closes that share of the remaining gap. At 60 fps that
				// is about 3.3% per frame, so the approach slows as it nears the target.
				GameManager.gm.camLoc = Vector3.Lerp(GameManager.gm.camLoc, GameManager.gm.camLocMenu, 2 * Time.deltaTime);
				GameManager.gm.camFoc = Vector3.Lerp(GameManager.gm.camFoc, GameManager.gm.camFocMenu, 2 * Time.deltaTime);
			}
			break;
		
		case "game":		
			if (Vector3.Distance(GameManager.gm.camLocGame, GameManager.gm.camLoc) > 0.1f) {
				flgCamMove = true;
				GameManager.gm.camLoc = Vector3.Lerp(GameManager.gm.camLoc, GameManager.gm.camLocGame, 0.5f * Time.deltaTime);
				GameManager.gm.camFoc = Vector3.Lerp(GameManager.gm.camFoc, GameManager.gm.camFocGame, 0.5f * Time.deltaTime);
			}
			break;
		
		case "dead":
			if (Vector3.Distance(GameManager.gm.camLocDead, GameManager.gm.camLoc) > 0.1f) {
				if (camShake) {
					flgCamMove = true;
					// The jitter moves the current focus by up to 1 either way in x and z, but
					// only downward, by up to 2, in y.
					Vector3 shake = new Vector3(GameManager.gm.camFoc.x + Random.Range(-1f, 1f), GameManager.gm.camFoc.y + Random.Range(-2f, 0f), GameManager.gm.camFoc.z + Random.Range(-1f, 1f));
					GameManager.gm.camLoc = Vector3.Lerp(GameManager.gm.camLoc, GameManager.gm.camLocDead, 0.5f * Time.deltaTime);
					GameManager.gm.camFoc = Vector3.Lerp(shake, GameManager.gm.camFocDead, 0.5f * Time.deltaTime);
					camShakeTimer += Time.deltaTime;
					// The jitter ends once accumulated time passes 0.2 seconds. After that the
					// plain lerp branch continues.
					if (camShakeTimer > camShakeDuration) {
						camShakeTimer = 0;
						camShake = false;
					}
				} else {
					flgCamMove = true;
					GameManager.gm.camLoc = Vector3.Lerp(GameManager.gm.camLoc, GameManager.gm.camLocDead, 0.5f * Time.deltaTime);
					GameManager.gm.camFoc = Vector3.Lerp(GameManager.gm.camFoc, GameManager.gm.camFocDead, 0.5f * Time.deltaTime);
				}
			}
		break;
		
		default:
			cam.transform.localPosition.Set(0, 0, 0);
			break;
		}
		
		// This runs in every state, so the camera always follows the stored values.
		cam.transform.position = GameManager.gm.camLoc;
		cam.transform.LookAt(GameManager.gm.camFoc);
	}
}
