using UnityEngine;

/// <summary>
/// Alpha and state are static, so one overlay is in charge; indActive 1 fades to clear, -1 fades to
/// black, 0 holds.
/// </summary>
public class OverlayBlack : MonoBehaviour {

	public static float alpha;
	
	public static int indActive;
	
	// Use this for initialization
	void Start () 
	{
		alpha = 1;
		indActive = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnGUI()
	{
		// OnGUI also runs for layout and input events; the fade steps once a frame, on the repaint.
		if(Event.current.type != EventType.Repaint)
		{
			return;
		}
		
		if(indActive < 0)
		{
			if (alpha < 1) 
			{
				// Eases in with a step of (1-alpha)·dt per frame and snaps to full once past 0.95.
				alpha += ((1 - alpha) * Time.deltaTime);
				if(alpha > 0.95f)
				{
					alpha = 1;
					indActive = 0;
				}
			}
		}
		else if(indActive > 0)
		{
			if(alpha > 0) 
			{
				// Eases out exponentially and snaps to zero below 0.05.
				alpha -= alpha * Time.deltaTime;
				if(alpha < 0.05f)
				{
					alpha = 0;
					indActive = 0;
				}
			}
		}
		
		Color color = guiTexture.color;
		color.a = alpha;
		guiTexture.color = color;
		
		
	}
	
	public static void FadeIn() 
	{
		indActive = 1;
	}
	
	public static void FadeOut()
	{
		indActive = -1;
	}
	
}
