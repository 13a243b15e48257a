/*
 * Steers the player sideways from the A and D keys, or from which half of the screen the first
 * touch is on, and blends its lean animations to match. In the game state, speed builds up each
 * frame toward moveSpeedMax and decays when there is no input or an edge is reached. The position
 * is then snapped back inside the track. When dead the player drifts back with the track; in the
 * menu and any other state it is held at the origin.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	public GameObject deathParticle;
	
	public int maxOptions;
	
	// Movement
	// Left -1 to Right 1
	// 0 straight
	private float movement;
	
	private float horizontalSpeed;
	public float moveSpeedMax;
	
	private Vector3 trackRightSide;
	private Vector3 trackLeftSide;
	
	private Vector2 touchPos = new Vector2();
	
	// Use this for initialization
	void Start () 
	{
		animation["run"].speed = GameManager.gm.gameSpeed;
		
		trackRightSide = new Vector3(GameManager.gm.trackWidth/2, 0, 0);
		trackLeftSide = new Vector3(-GameManager.gm.trackWidth/2, 0, 0);
		
		horizontalSpeed = 0;
		movement = 0;
				
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.touchCount > 0)
		{
			touchPos = Input.GetTouch(0).position;
			// Makes x relative to the screen centre, so a negative value means the left half.
			touchPos.x -= Screen.width/2f;
		}
		else
		{
			touchPos.Set(0,0);
		}
		
		if (GameManager.gm.gameState == "game")
		{
			animation.Blend("pose",0,1);
			
			if (Input.GetKey(KeyCode.A) || touchPos.x < 0)
			{
				movement = -1;
				animation.Blend("left",1,0.2f);
				animation.Blend("right",0,0.2f);
			}
			else if (Input.GetKey(KeyCode.D) || touchPos.x > 0)
			{
				movement = 1;
				animation.Blend("right",1,0.2f);
				animation.Blend("left",0,0.2f);
			}
			else 
			{
				movement = 0;
				animation.Blend("up",1,1);
				animation.Blend("left",0,0.2f);
				animation.Blend("right",0,0.2f);
			}
			
			// add forces to the left or the right depending on movement direction
			if (movement > 0 && transform.localPosition.x < trackRightSide.x)
			{
				horizontalSpeed = Mathf.Clamp(horizontalSpeed + 0.05f , -moveSpeedMax, moveSpeedMax); 
			}
			else if (movement < 0 && transform.localPosition.x > trackLeftSide.x)
			{
				horizontalSpeed = Mathf.Clamp(horizontalSpeed - 0.05f, -moveSpeedMax, moveSpeedMax);
			}
			else
			{
				// Per-frame decay: after 10 frames without input, about a quarter of the speed
				// remains.
				horizontalSpeed *= 0.875f;
			}
	
			transform.Translate(horizontalSpeed * Time.deltaTime * 120, 0, 0);
			
			if (transform.localPosition.x > GameManager.gm.trackWidth/2)
			{
				// Snapping also sets y and z to 0, since the edge vectors hold only x.
				transform.localPosition = trackRightSide;
			}
			else if (transform.localPosition.x < -GameManager.gm.trackWidth/2)
			{
				transform.localPosition = trackLeftSide;
			}
		}
		else if (GameManager.gm.gameState == "dead")
		{
			// After death the player drifts back with the track.
			rigidbody.transform.Translate(0, 0 , -GameManager.gm.trackSpeed * GameManager.gm.gameSpeed * Time.deltaTime);
		}
		else if (GameManager.gm.gameState == "menu")
		{
			animation.Blend("pose",1,1);
			animation.Blend("up",0,0.2f);
			animation.Blend("left",0,0.2f);
			animation.Blend("right",0,0.2f);
			transform.localPosition = Vector3.zero;
		}
		else
		{
			transform.localPosition = Vector3.zero;
		}
	}
	
	void OnTriggerEnter(Collider colider)
	{
	
	}
}
