using UnityEngine;

public class HUD : MonoBehaviour {

	public Rect scoreCounterPosition;
	public GUIStyle scoreCounterStyle;
	private Color hudColor;
	private string scoreString;
	
	public Font hudFont;
	private float defaultFontSize;
	private float shrink;
	
	// Use this for initialization
	void Start () {
		scoreCounterPosition = new Rect(0, 0, Screen.width, Screen.height);
		// Same 640-high scaling as the GUI labels. A 1280-high screen gives size 100.
		defaultFontSize = (int)(50f * Screen.height / 640f);
		scoreCounterStyle.fontSize = (int)defaultFontSize;
		hudColor = new Color(0.94f, 0.29f, 0.13f, 0);
	}
	
	// Update is called once per frame
	void Update () {
		scoreString = Mathf.Round(GameManager.gm.score / 10) + "pt";
		
		if (GameManager.gm.gameState != GameManager.GAME && hudColor.a > 0) {
			// Each frame, alpha moves 1/32 of the remaining distance to its target, which gives an
			// eased fade.
			hudColor.a -= hudColor.a / 32f;
			if (hudColor.a < 0) {
				hudColor.a = 0;
			}
		} else if (GameManager.gm.gameState == GameManager.GAME && hudColor.a < 1) {
			hudColor.a += (1 - hudColor.a) / 32f;
			if (hudColor.a > 1) {
				hudColor.a = 1;
			}
		}

		scoreCounterStyle.normal.textColor = hudColor;
		
		// After a pop, the font shrinks by about 120 points per second back down to its default
		// size. The fraction of a point left over is kept for the next frame.
		if (scoreCounterStyle.fontSize > defaultFontSize) {
			shrink += Time.deltaTime * 120;
			scoreCounterStyle.fontSize -= (int)shrink;
			shrink -= (int)shrink;
		} else if (scoreCounterStyle.fontSize < defaultFontSize) {
			scoreCounterStyle.fontSize = (int)defaultFontSize;
		}
	}
	
	public void AddScore (float scoreAdd) {
		// The size pop grows with the amount added. A 100-point coin gives 1.5× the default size,
		// while per-frame track score barely changes it.
		int fsTemp = (int)(defaultFontSize * (scoreAdd / 200 + 1));
		// A smaller pop never cuts short a larger one that is still running.
		if ( fsTemp > scoreCounterStyle.fontSize) {
			scoreCounterStyle.fontSize = fsTemp;
		}
	}
	
	void OnGUI () {
		GUI.Label(scoreCounterPosition, scoreString, scoreCounterStyle);
	}
}
