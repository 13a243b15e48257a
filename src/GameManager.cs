/*
 * Holds the shared game state that other components read through the static gm accessor. This
 * covers the state string, speeds, track size, score, camera targets and component references. gm
 * finds a GameManager in the scene or creates one on a new GameObject, and caches it until the
 * application quits. State changes go through SetGameState, SetDeadState and SetMenuState.
 * SetDeadState saves the high score before switching.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public const string MENU = "menu";
	public const string GAME = "game";
	public const string DEAD = "dead";
	public string gameState = MENU;

	public ItemManager itemManager;
	public Transform player;
	private static GameManager s_instance;
	
	public float gameSpeed;

	public Camera cam;
	
	public float score;
	public int hiScore;
	
	public float trackWidth; 
	public float trackSpeed;
	public int trackSplits;
	
	public Vector3 camLocMenu;
	public Vector3 camLocGame;
	public Vector3 camLocDead;
	public Vector3 camFocMenu;
	public Vector3 camFocGame;
	public Vector3 camFocDead;
	
	public Vector3 camLoc;
	public Vector3 camFoc;
	
	public static GameManager gm {
		get {
			if (s_instance == null) {
				s_instance = FindObjectOfType(typeof(GameManager)) as GameManager;
			}
			
			if (s_instance == null) {
				GameObject go = new GameObject("GameManager");
				s_instance = go.AddComponent(typeof(GameManager)) as GameManager;
			}
			return s_instance;
		}
	}

	void Start () {
		
	}
	
	void Update () {

	}

	void OnApplicationQuit () {
		s_instance = null;
	}
	
	void OnApplicationPause () {

	}

	public void InitGame () {
		score = 0;
		gameState = GAME;
		player.transform.localPosition = Vector3.zero;
		// The best score is reloaded from PlayerPrefs each run. PlayerPrefs returns 0 when the key
		// is unset.
		hiScore = GetGameStats();
		
		itemManager.Restart();
	}

	public int GetGameStats() {
		return PlayerPrefs.GetInt("hiscore");
	}

	public void SaveGameStats() {
		// The stored record is replaced only when this run's score beats it. The score is rounded
		// to an int for storage.
		if (gm.score > hiScore) {
			hiScore = Mathf.RoundToInt(score);
			PlayerPrefs.SetInt("hiscore", hiScore);
		}
	}

	public void SetDeadState () {
		SaveGameStats();
		gameState = DEAD;
		((CameraManager)cam.GetComponent("CameraManager")).Shake();
		audio.Play();
	}
	
	public void SetGameState (bool reset) {
		if (reset) {
			InitGame();
		}
		gameState = GAME;
	}
	
	public void SetMenuState () {
		gameState = MENU;

		// Blends the "up" animation toward full weight and fades "left" and "right" to zero over
		// 0.2 seconds.
		player.animation.Blend("up", 1.0f, 1.0f);
		player.animation.Blend("left", 0.0f, 0.2f);
		player.animation.Blend("right", 0.0f, 0.2f);

		// reset gameInstance
		GameObject[] obstacles = GameObject.FindGameObjectsWithTag("Obstacle");
		foreach (GameObject obstacle in obstacles) {
			Destroy(obstacle);
		}
	}
	
	public void OnDeath() {
		// Only the first hit of a run ends it; later hits while dead change nothing.
		if (gameState == GAME) {
			SetDeadState();
		}
	}
	
	public void AddScore(float scoreAdd) {
		// Also passes the increment to the HUD so it can enlarge the score text.
		score += scoreAdd;
		Hud.AddScore(scoreAdd);
	}
	
	public HUD Hud;
}
