/*
 * Draws the menu and game-over screens with immediate-mode GUI, fading them through GuiOpacity.
 * Which screen to draw comes from GameManager.gameState each frame. End-screen buttons queue a
 * target state and start OverlayBlack fading out. Update applies the queued state only after the
 * overlay alpha passes 0.7, then fades back in, so the switch happens behind the dark overlay.
 * Tapping anywhere on the menu starts a run directly.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class GUIManager : MonoBehaviour {
	
	private string QueuedState;
	public GUISkin guiSkin;
	
	public float GuiOpacityChangeRate = 1.0f;
	private float GuiOpacity;

	private GuiState guiState;
	
	public Texture titleTexture;

	private int displayScore;
	
	void Start() {
		QueuedState = null;
		// Sizes scale with the screen: the title against a 420-pixel width, labels and buttons
		// against a 640-pixel height. For example, a 1280-pixel-tall screen gives labels size 100.
		guiSkin.FindStyle("Title").fontSize = (int)(100f * Screen.width / 420f);
		guiSkin.FindStyle("label").fontSize = (int)(50f * Screen.height / 640f);
		guiSkin.FindStyle("button").fontSize = (int)(30 * Screen.height / 640f);

		// Starting below zero delays the first fade-in. At the default rate of 1 per second,
		// opacity reaches 1 only after 3 seconds.
		GuiOpacity = -2f;

		guiState = GuiState.MENU;
	}
	
	void Update () {
		if (QueuedState != null && OverlayBlack.alpha > 0.7f) {
			switch (QueuedState) {
			case "game":
				CameraManager.GoToGame();
				GameManager.gm.SetGameState(true);
				break;
			case "menu":
				CameraManager.GoToMenu();
				GameManager.gm.SetMenuState();
				guiState = GuiState.MENU;
				break;
			}
			QueuedState = null;
			OverlayBlack.FadeIn();
		}
		switch (GameManager.gm.gameState) {
		case "menu":
			guiState = GuiState.MENU;
			break;
		case "game":
			guiState = GuiState.OFF;
			break;
		case "dead":
			// The death screen stays hidden while the overlay is still visible.
			if (OverlayBlack.alpha > 0) {
				guiState = GuiState.OFF;
			} else {
				guiState = GuiState.DEAD;
			}
			break;
		}

		if (guiState != GuiState.OFF) {
			if (GuiOpacity < 1f) {
				GuiOpacity += GuiOpacityChangeRate * Time.deltaTime;
				if (GuiOpacity > 1f) {
					GuiOpacity = 1f;
				}
			}
		} else {
			if (GuiOpacity > 0f) {
				GuiOpacity -= GuiOpacityChangeRate * Time.deltaTime;
				if (GuiOpacity < 0f) {
					GuiOpacity = 0f;
				}
			}
		}
	}
	
	void OnGUI() {
		GUI.color = new Color(1, 1, 1, GuiOpacity);
		GUI.skin = this.guiSkin;
		switch (guiState) {
		case GuiState.MENU:
			guiMainMenu();
			break;
		case GuiState.DEAD:
			guiEnd();
			break;
		}
	}

	enum GuiState {
		DEAD, MENU, OFF
	}

	void guiMainMenu () {
		guiSkin.FindStyle("Title").fontSize = (int)(60f * Screen.width / 420f);
		float titleRatio = 0.6280992f;

		// The title takes the smaller of two fits: three quarters of the screen width, or two
		// fifths of the screen height with its width derived from the aspect ratio.
		var titleWidth = Screen.width * 3/ 4f;
		var titleHeight = titleWidth * titleRatio;

		var tempHeight = Screen.height * 2 / 5f;
		var tempWidth = tempHeight / titleRatio;

		GUI.DrawTexture(new Rect(0, Screen.height - Screen.height * 2 / 5f, Mathf.Min(titleWidth, tempWidth), Mathf.Min (titleHeight, tempHeight)), titleTexture); 
		guiSkin.FindStyle("Title").fontSize = (int)(100f * Screen.width / 420f);

		// The invisible full-screen button makes any tap start a new run.
		if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty)) {
			GameManager.gm.SetGameState(true);
		}
	}

	void guiEnd () {
        int repScore = (int)(Mathf.Round(GameManager.gm.score / 10));
        int repRecord = (int)(Mathf.Round(GameManager.gm.GetGameStats() / 10f));
        
		// The score counts up only while the screen is fully opaque. The step depends on the
		// remaining gap. Example: from 0 toward 2500, it adds 100 per OnGUI call until it reaches
		// 1500, then adds 10 at a time.
		if (GuiOpacity == 1f) {
			if (this.displayScore < repScore) {
				float diff = repScore - displayScore;
	    		if (diff > 10000) {
	    			this.displayScore += 1000;
	    		} else if (diff > 1000) {
	    			this.displayScore += 100;
	    		}else if (diff > 100) {
	    			this.displayScore += 10;
	    		} else {
	    			this.displayScore += 1;
	    		}
			}

		} else {
			// Resetting during the fade makes the count restart each time the screen appears.
			this.displayScore = 0;
		}

		GUI.Label(new Rect(0, Screen.height / 6f, Screen.width, 20), "Score");
		GUI.Label(new Rect(0, Screen.height / 6f + guiSkin.FindStyle("label").fontSize, Screen.width, 20), displayScore + "pt");

		GUI.Label(new Rect(0, Screen.height / 6f + guiSkin.FindStyle("label").fontSize * 3, Screen.width, 20), "Record");
		GUI.Label(new Rect(0, Screen.height / 6f + guiSkin.FindStyle("label").fontSize * 4, Screen.width, 20), repRecord + "pt");
		
		if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height - Screen.height / 6f - guiSkin.FindStyle("button").fontSize * 1.5f, 200, 30), "Main Menu")) {
			QueueStateTransition("menu");
		}
		if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height - Screen.height / 6f, 200, 30), "Retry")) {
			QueueStateTransition("game");
		}
	}
	
	void QueueStateTransition (string state) {
		QueuedState = state;
		OverlayBlack.FadeOut();
	}
}
