/*
 * Spawns the run's coins and obstacles while the game state is "game" and the score is above 150,
 * choosing each frame between three modes. A barrage drops one or two obs5 obstacles with warning
 * markers. A mothership places a single obs6. Otherwise NormalSpawn emits a wave every
 * spawnFrequency seconds, cycling through four wave kinds via spawnState. Once the score passes
 * 1600, a wave may switch on a barrage or mothership, and each mode clears itself when its
 * duration runs out. Restart resets these timers and flags and destroys the objects tagged
 * Obstacle that it finds.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour
{
	public Transform coinPrefab;
	public Transform obs1Prefab;
	public Transform obs2Prefab;
	public Transform obs3Prefab;
	public Transform obs4Prefab;
	public Transform obs5Prefab;
	public Transform obs6Prefab;
	public Transform warningPrefab;
	
	public float spawnFrequency;
	private float spawnTimer;
	public float coinFrequency;
	public float obs1Frequency;
	public float obs2Frequency;
	public float obs3Frequency;
	public float obs4Frequency;
	public float nothingFrequency;
	
	/// <summary>
	/// Half a lane's width: lane centres sit at odd multiples of it, measured from the track's left
	/// edge.
	/// </summary>
	private float trackSplitWidth;
	public float spawnDistance;
	
	private int obs1Spawned;
	private int obs2Spawned;
	private int obs4Spawned;
	
	/// <summary>
	/// Which wave kind NormalSpawn emits next, cycling 1 to 4.
	/// </summary>
	private int spawnState;
	private bool mothershipActive;
	private bool barrageActive;
	
	public float mothershipDuration;
	public float barrageDuration;
	
	private float mothershipTimer;
	private float barrageTimer;
	
	private float barrageAttackTimer;
	private float mothershipAttackTimer;
	
	public float barrageFrequency;
	public float mothershipFrequency;
	public float barrageTrigger;
	public float mothershipTrigger;
	
	private int spawnDirection;
	
	// Use this for initialization
	void Start () 
	{
		spawnTimer = 0;
		
		// Example: trackWidth 12 and trackSplits 3 give 2, so lanes i = 1, 3, 5 sit at x = -4, 0
		// and 4.
		trackSplitWidth = GameManager.gm.trackWidth / (2 * GameManager.gm.trackSplits);
		
		spawnState = 1;
		mothershipActive = false;
		barrageActive = false;
		mothershipTimer = 0;
		barrageTimer = 0;
		
	}
	
	public void Restart()
	{
		spawnTimer = 0;
		
		spawnState = 1;
		mothershipActive = false;
		barrageActive = false;
		mothershipTimer = 0;
		barrageTimer = 0;
		
		// Clears the obstacles left on the track from the previous run.
		GameObject[] currentObstacles = GameObject.FindGameObjectsWithTag("Obstacle");
		
		foreach (GameObject o in currentObstacles)
		{
			Destroy(o);
		}
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GameManager.gm.gameState == "game")
		{
		if (GameManager.gm.score > 150)
		{
			if (barrageActive)
			{
				barrageTimer += Time.deltaTime;
				
				barrageAttackTimer += Time.deltaTime;
				
				// The attack timer keeps running through the barrage's first second, so the first
				// volley comes on the first frame after that second passes.
				if (barrageAttackTimer > barrageFrequency)
				{
					if (barrageTimer > 1)
					{
						barrageAttackTimer = 0;
						
						// Integer Range excludes the upper bound, so this gives 1 or 2 obstacles.
						int nPenguins = Random.Range(1, 3);
						
						audio.Play();
						
						for (int i = 0; i < nPenguins; i ++)
						{
							Transform obsInstance = Instantiate(obs5Prefab) as Transform;
							Transform warningInstance = Instantiate(warningPrefab) as Transform;
							
							float penguinX = Random.Range( -GameManager.gm.trackWidth / 2.0f, GameManager.gm.trackWidth / 2.0f);
							
							obsInstance.transform.localPosition = new Vector3(penguinX, 3, spawnDistance);
							// The marker goes at ground height at the obstacle's x, at a z from 10
							// to 14.
							warningInstance.transform.localPosition = new Vector3(penguinX, 0, 10 + Random.Range(0, 5));
						}
					}
				}
				
				if (barrageTimer > barrageDuration)
				{
					barrageTimer = 0;
					barrageActive = false;
				}
			}
			else if (mothershipActive)
			{
				// The mothership is created only while its timer is still exactly zero, which is
				// the first frame of the mode.
				if (mothershipTimer == 0)
				{
					Transform obsInstance = Instantiate(obs6Prefab) as Transform;
					obsInstance.transform.localPosition = new Vector3(0, 3, spawnDistance);
				}
				
				mothershipTimer += Time.deltaTime;
				
				if (mothershipTimer > mothershipDuration)
				{
					mothershipTimer = 0;
					mothershipActive = false;
				}
			}
			else
			{
				NormalSpawn();
			}
		}
		}
	}
	
	void setBarrageOrMothership()
	{
		if (barrageActive == false && mothershipActive == false)
		{
			if (GameManager.gm.score > 1600)
			{
				// Each roll is a whole percent from 0.00 to 0.99, and the mothership gets its own
				// roll only when the barrage roll fails. With barrageTrigger 0.2 and
				// mothershipTrigger 0.5, a mothership starts 40% of the time.
				if ((Random.Range(0, 100) / 100.0f) < barrageTrigger)
				{
					barrageActive = true;
					mothershipActive = false;
				}
				else if ((Random.Range(0, 100) / 100.0f) < mothershipTrigger)
				{
					barrageActive = false;
					mothershipActive = true;
				}
			}
		} 
	}
	
	void NormalSpawn()
	{
		spawnTimer += Time.deltaTime;
				
		// Rolled every frame, but read only by wave kind 2 when the timer fires.
		spawnDirection = (Random.Range (0,100) <= 50) ? 1 : -1;
		
		if (spawnTimer > spawnFrequency)
		{
			// A mode set here starts on the next frame; the wave below still spawns.
			setBarrageOrMothership();
			
			spawnTimer = 0;
			float chance;
			Transform obsInstance;
			Transform coinInstance;
			
			switch (spawnState)
			{
				case 1:
				
				obs1Spawned = 0;
				
				for (int i = 1 ; i < GameManager.gm.trackSplits*2 ; i+=2)
				{
					
					chance = Random.Range (0,100);
					
					// coinFrequency and obs1Frequency act as cumulative thresholds on one roll.
					// With 20 and 50, a lane gets a coin on 0–19, an obs1 on 20–49 while fewer
					// than three are placed, and nothing otherwise.
					if (chance < coinFrequency)
					{
						coinInstance = Instantiate(coinPrefab) as Transform;
						coinInstance.transform.localPosition = new Vector3(i * trackSplitWidth - GameManager.gm.trackWidth / 2, 3.0f, spawnDistance);
					}
					else if (chance < obs1Frequency && obs1Spawned < 3)
					{
						obsInstance = Instantiate(obs1Prefab) as Transform;
						obsInstance.transform.localPosition = new Vector3(i * trackSplitWidth - GameManager.gm.trackWidth / 2, 3.0f, spawnDistance);
						obs1Spawned ++;
					}
				}
				
				break;
				
				case 2:
				
				// A score gate leaves this wave kind early, but spawnState still advances below,
				// so that slot stays empty.
				if (GameManager.gm.score < 800)
				{
					break;
				}
				
				obs2Spawned = 0;
				
				// The scan runs from the left or from the right lane; since at most two obs2 are
				// placed, the direction decides which side fills first.
				if (spawnDirection > 0)
				{
					for (int i = 1 ; i < GameManager.gm.trackSplits * 2 ; i+=2)
					{
						chance = Random.Range(0,100);
						
						if (chance < obs2Frequency && obs2Spawned < 2)
						{
							obsInstance = Instantiate(obs2Prefab) as Transform;
							obsInstance.transform.localPosition = new Vector3(i * trackSplitWidth - GameManager.gm.trackWidth / 2, 3.0f, spawnDistance);
							obs2Spawned ++;
						}
					}
				}
				else 
				{
					for (int i = 1 ; i < GameManager.gm.trackSplits * 2 ; i+=2)
					{
						chance = Random.Range(0,100);
						
						if (chance < obs2Frequency && obs2Spawned < 2)
						{
							obsInstance = Instantiate(obs2Prefab) as Transform;
							obsInstance.transform.localPosition = new Vector3(-i * trackSplitWidth + GameManager.gm.trackWidth / 2, 3.0f, spawnDistance);
							obs2Spawned ++;
						}
					}
				}
				
				break;
				
				case 3:
				
				if (GameManager.gm.score < 1600)
				{
					break;
				}
				
				chance = Random.Range(0,100);
				
				// Above 2600 the roll is forced to 0, so a meteor comes on every kind-3 wave
				// whenever obs3Frequency is above 0.
				if (GameManager.gm.score > 2600)
				{
					chance = 0;
				}
				
				if (chance < obs3Frequency)
				{
					audio.Play();
					
					obsInstance = Instantiate(obs3Prefab) as Transform;
					Transform warningInstance = Instantiate(warningPrefab) as Transform;
					// Aimed at the player's x at the moment of spawning, with a warning marker on
					// the ground at z 10.
					obsInstance.transform.localPosition = new Vector3(GameManager.gm.player.transform.localPosition.x, 3.0f, spawnDistance);
					warningInstance.transform.localPosition = new Vector3(GameManager.gm.player.transform.localPosition.x, 0, 10);
				}
				
				break;
				
				case 4:
				
				if (GameManager.gm.score < 1200)
				{
					break;
				}
				
				obs4Spawned = 0;
				
				for (int i = 1 ; i < GameManager.gm.trackSplits*2 ; i+=2)
				{
					chance = Random.Range(0,100);
					
					// At most two obs4 are placed per wave.
					if (obs4Spawned < 2 && chance < obs4Frequency)
					{
						obsInstance = Instantiate(obs4Prefab) as Transform;
						obsInstance.transform.localPosition = new Vector3(i * trackSplitWidth - GameManager.gm.trackWidth / 2, 3.0f, spawnDistance);
						obs4Spawned ++;
					}
				}
				
				break;
			}
			
			// Advances even when a score gate skipped the wave.
			spawnState ++;
			if (spawnState > 4)
			{
				spawnState = 1;
			}
		}
	}
}
