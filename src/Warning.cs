/*
 * Blinks a marker and then removes it: shown for Duration, hidden for a quarter of Duration, shown
 * again for twice Duration, then destroyed.
 */
using UnityEngine;

public class Warning : MonoBehaviour {

	public float Duration;
	float Timer;
	
	/// <summary>
	/// Starts at 0, the default for an int.
	/// </summary>
	int State;
	
	// Use this for initialization
	void Start () 
	{
		Timer = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Timer += Time.deltaTime;
		
		switch (State){
		case 0 :
			if (Timer > Duration)
			{
				gameObject.renderer.enabled = false;
				Timer = 0;
				State ++;
			}
			break;
		case 1 :
			if (Timer > Duration / 4)
			{
				gameObject.renderer.enabled = true;
				Timer = 0;
				State ++;
			}
			break;
		case 2 :
			if (Timer > Duration * 2)
			{
				Destroy(gameObject);
			}
			break;
		}
	}
}
