/*
 * Plays the example scene and checks the game's rules through what the engine exposes: GameManager
 * fields, object counts, PlayerPrefs and what GUI.drawn recorded. Load wipes all static engine
 * state with Engine.Reset and then has Scene.Load rebuild the objects, so no test sees another's
 * leftovers; the constructor calls it, and so does any test that needs a second start. Input lives
 * on Input's static lists around Engine.Step calls: Tap holds an Ended touch for exactly one
 * frame, and Spawn drops a prefab copy at height 3. Many tests tap past the menu and then set
 * score directly to reach a score gate.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the example's scene through the frame loop and input, as the program does.</summary>
public class GameTests {
	GameManager gm;
	ItemManager items;

	public GameTests() {
		Load();
	}

	void Load() {
		Engine.Reset();
		Scene.Load();
		gm = GameManager.gm;
		// gm is read through the static GameManager.gm, so it has to be fetched again after every
		// Load.
		items = gm.itemManager;
	}

	static void Steps(int frames) {
		for (int i = 0; i < frames; i++) {
			Engine.Step();
		}
	}

	static void Tap(float x, float y) {
		Input.touches.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Ended });
		Engine.Step();
		Input.touches.Clear();
	}

	/// <summary>
	/// Passing the prefab's Transform makes Instantiate return the copy's Transform; y 3 matches
	/// the player's box centre.
	/// </summary>
	static T Spawn<T>(Transform prefab, float x, float z) where T : Component {
		Transform item = (Transform)Object.Instantiate(prefab);
		item.position = new Vector3(x, 3, z);
		return item.GetComponent<T>();
	}

	static int Count<T>() {
		return Object.FindObjectsOfType(typeof(T)).Length;
	}

	static int Trails() {
		// Counts copies of the particle prefab, the one Scene gives to every particle and trail
		// field.
		return Object.FindObjectsOfType(typeof(Transform)).Count(t => ((Transform)t).gameObject.name == "Particle(Clone)");
	}

	string[] Drawn() {
		return GUI.drawn.Select(d => d.text).ToArray();
	}

	void Die() {
		Spawn<Obstacle1>(items.obs1Prefab, 0, 3);
		Steps(10);
	}

	[Fact]
	public void TouchOnTheMenuStartsARun() {
		Steps(1);
		gm.score = 500;
		Spawn<Obstacle1>(items.obs1Prefab, 4, 40);
		Tap(50, 600);
		Assert.Equal(GameManager.GAME, gm.gameState);
		Assert.Equal(0, gm.score);
		Assert.Equal(Vector3.zero, gm.player.position);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Obstacle"));
	}

	[Fact]
	public void KeysAndTouchesSteerWithinTheTrack() {
		Tap(210, 320);
		Input.heldKeys.Add(KeyCode.D);
		Steps(120);
		Input.heldKeys.Clear();
		// 6 is half the trackWidth of 12 set in Scene: two seconds of D leave the player held at
		// that edge.
		Assert.Equal(6, gm.player.position.x);
		// x 50 is left of the centre of a 420-wide screen; the phase defaults to Stationary, so no
		// button fires.
		Input.touches.Add(new Touch { position = new Vector2(50, 320) });
		Steps(30);
		Input.touches.Clear();
		Assert.True(gm.player.position.x < 4);
	}

	[Fact]
	public void ScoreGrowsWithDistanceOnlyInPlayAndTheHudShowsIt() {
		Steps(60);
		Assert.Equal(0, gm.score);
		Tap(210, 320);
		Steps(60);
		// One second at trackSpeed 20 gives about 20, shown as 2pt: the score over ten, rounded,
		// as the game-over test builds it too.
		Assert.InRange(gm.score, 19.9f, 20.1f);
		Assert.Contains("2pt", Drawn());
	}

	[Fact]
	public void AGroundTilePastTheRecycleOffsetJumpsBackByTheChain() {
		Steps(1);
		Transform first = Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>()
			.Where(t => t.gameObject.name == "Ground(Clone)").OrderBy(t => t.position.z).First();
		Steps(39);
		// Forty frames at trackSpeed 20 move a tile from z -20 by 40/3 to about -33.3, past
		// recycleOffset -30, so it should stand 100 further on: five tiles of 20.
		Assert.InRange(first.position.z, -20 - 40 / 3f + 100 - 0.1f, -20 - 40 / 3f + 100 + 0.1f);
		Assert.All(Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.gameObject.name == "Cloud(Clone)" || t.gameObject.name == "Mountain(Clone)"),
			t => Assert.InRange(t.localScale.x, 0.5f, 0.9f));
	}

	[Fact]
	public void ACoinMetAddsAHundredAndPlaysItsSound() {
		Tap(210, 320);
		Coin coin = Spawn<Coin>(items.coinPrefab, 0, 5);
		Steps(30);
		Assert.Equal(1, coin.audio.playCount);
		// 110 is the coin's 100 plus half a second of distance at trackSpeed 20.
		Assert.InRange(gm.score, 109.9f, 110.1f);
		// Met again after leaving, the same coin scores nothing more.
		coin.transform.position = new Vector3(0, 3, 0);
		Steps(1);
		Assert.Equal(1, coin.audio.playCount);
	}

	[Fact]
	public void PastScore150AWaveAppearsOnTheLaneCentres() {
		items.coinFrequency = 50;
		items.obs1Frequency = 100;
		Tap(210, 320);
		Steps(400);
		// Below a score of 150 no wave comes, even after 400 frames.
		Assert.Equal(0, Count<Coin>() + Count<Obstacle1>());
		gm.score = 151;
		for (int i = 0; i < 70 && Count<Coin>() + Count<Obstacle1>() == 0; i++) {
			Engine.Step();
		}
		Vector3[] wave = Object.FindObjectsOfType(typeof(Coin)).Concat(Object.FindObjectsOfType(typeof(Obstacle1)))
			.Select(c => ((Component)c).transform.position).OrderBy(p => p.x).ToArray();
		// Three splits of a 12-wide track give lanes 4 wide with centres -4, 0 and 4; z 60 is
		// spawnDistance.
		Assert.Equal(new[] { new Vector3(-4, 3, 60), new Vector3(0, 3, 60), new Vector3(4, 3, 60) }, wave);
	}

	[Fact]
	public void PastScore1600BarragesAndMothershipsCome() {
		items.barrageTrigger = 1;
		Tap(210, 320);
		gm.score = 1601;
		Steps(130);
		Assert.NotEqual(0, Count<Obstacle5>());
		Assert.Equal(Count<Obstacle5>(), Count<Warning>());

		Load();
		items.coinFrequency = items.obs1Frequency = 0;
		items.mothershipTrigger = 1;
		Tap(210, 320);
		gm.score = 1601;
		Steps(240);
		Obstacle6 mothership = (Obstacle6)Object.FindObjectOfType(typeof(Obstacle6));
		Assert.Equal(40, mothership.transform.position.z);
		Assert.Equal(3, Count<Bullet>());
	}

	[Fact]
	public void ObstaclesMoveTowardThePlayerAndLeavePastZMinus25WithTheirTrails() {
		Transform[] prefabs = { items.obs1Prefab, items.obs2Prefab, items.obs3Prefab, items.obs4Prefab, items.obs5Prefab };
		Transform[] obstacles = prefabs.Select(p => Spawn<Transform>(p, 5, -20)).ToArray();
		Steps(1);
		Assert.All(obstacles, o => Assert.True(o.position.z < -20));
		// Two trails: Obstacle3 and Obstacle5 are the prefabs given a trail field in Scene.
		Assert.Equal(2, Trails());
		Steps(30);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Obstacle"));
		Assert.Equal(0, Trails());

		// Obstacle4 speeds up by the same amount in a second at 30 frames a second as at 60.
		float[] reached = new[] { 60, 30 }.Select(rate => {
			Load();
			Time.deltaTime = 1f / rate;
			Transform speeder = Spawn<Transform>(items.obs4Prefab, 0, 60);
			Steps(rate);
			return speeder.position.z;
		}).ToArray();
		Assert.InRange(reached[0] - reached[1], -0.3f, 0.3f);
	}

	[Fact]
	public void MeetingAnObstacleOrABulletEndsTheRunAndSavesTheBest() {
		Transform[] killers = { items.obs1Prefab, items.obs2Prefab, items.obs3Prefab, items.obs4Prefab, items.obs5Prefab,
			items.obs6Prefab.GetComponent<Obstacle6>().bulletPrefab };
		for (int i = 0; i < killers.Length; i++) {
			Load();
			Tap(210, 320);
			gm.score = 500;
			Spawn<Transform>(killers[i], 0, 3);
			Steps(20);
			Assert.Equal(GameManager.DEAD, gm.gameState);
			// PlayerPrefs keeps ints, so the saved best is the score rounded.
			Assert.Equal(Mathf.RoundToInt(gm.score), PlayerPrefs.GetInt("hiscore"));
			Assert.Equal(1, gm.audio.playCount);
			// The camera's shake drops its focus by up to 2 a frame for 0.2 s.
			Assert.True(gm.camFoc.y < -4);
		}
	}

	[Fact]
	public void TheGameOverScreenCountsUpAndItsButtonsRetryOrGoToTheMenu() {
		Tap(210, 320);
		gm.score = 1234;
		Die();
		Steps(500);
		string shown = Mathf.RoundToInt(gm.score / 10) + "pt";
		// A score of about 1234 gives 1234 / 10 = 123.4, rounded to 123pt, which is drawn three
		// times.
		Assert.Equal(new[] { "Score", shown, "Record", shown, "Main Menu", "Retry", shown }, Drawn());

		Tap(210, 548);
		float darkest = 0;
		for (int i = 0; i < 100; i++) {
			Engine.Step();
			// Clamp(alpha, darkest, 1) keeps a running maximum: it returns alpha when that is
			// above darkest, else darkest.
			darkest = Mathf.Clamp(OverlayBlack.alpha, darkest, 1);
		}
		Assert.True(darkest > 0.7f);
		Assert.Equal(GameManager.GAME, gm.gameState);
		// The retry restarted the score: 100 frames of play at trackSpeed 20 add only about 33.
		Assert.True(gm.score < 40);

		Die();
		Steps(300);
		Tap(210, 500);
		Steps(100);
		Assert.Equal(GameManager.MENU, gm.gameState);
	}

	[Fact]
	public void TheCameraEasesToTheMenuGameAndDeadPositions() {
		Transform cam = gm.cam.transform;
		items.spawnFrequency = 1000;
		Steps(200);
		Assert.True(Vector3.Distance(cam.position, gm.camLocMenu) < 0.1f);
		Tap(210, 320);
		Steps(600);
		Assert.True(Vector3.Distance(cam.position, gm.camLocGame) < 0.5f);
		Die();
		Steps(600);
		Assert.True(Vector3.Distance(cam.position, gm.camLocDead) < 0.5f);
	}

	[Fact]
	public void LoadingTheSceneBindsTheAdsPlugin() {
		var output = new System.IO.StringWriter();
		System.IO.TextWriter console = System.Console.Out;
		System.Console.SetOut(output);
		try {
			Load();
		} finally {
			System.Console.SetOut(console);
		}
		Assert.Contains("com.example.googleplayplugin.playads", output.ToString());
	}

	[Fact]
	public void ALowerScoreKeepsTheSavedBest() {
		PlayerPrefs.SetInt("hiscore", 500);
		Tap(210, 320);
		gm.score = 300;
		Die();
		// Die's ten frames are enough to end the run, and the lower score leaves the stored 500 in
		// place.
		Assert.Equal(500, PlayerPrefs.GetInt("hiscore"));
	}

	[Fact]
	public void ScoreGatesUnlockObstaclesAndAbove2600EveryMeteorTickFires() {
		items.coinFrequency = items.obs1Frequency = 0;
		items.obs2Frequency = items.obs3Frequency = items.obs4Frequency = 100;
		items.barrageTrigger = items.mothershipTrigger = 0;
		// Six frames a spawn tick, so 24 frames run the four spawn states once.
		items.spawnFrequency = 0.09f;
		Tap(210, 320);
		// The asserted counts grow from cycle to cycle; they come in the order Obstacle2,
		// Obstacle4, Obstacle3, then warnings.
		int[] Cycle(float score, int frames) {
			gm.score = score;
			Steps(frames);
			return new[] { Count<Obstacle2>(), Count<Obstacle4>(), Count<Obstacle3>(), Count<Warning>() };
		}
		Assert.Equal(new[] { 0, 0, 0, 0 }, Cycle(700, 24));
		Assert.Equal(new[] { 2, 0, 0, 0 }, Cycle(1100, 24));
		Assert.Equal(new[] { 4, 2, 0, 0 }, Cycle(1500, 24));
		items.obs3Frequency = 1;
		// 48 frames run the four spawn states twice.
		Assert.Equal(new[] { 8, 6, 2, 2 }, Cycle(2601, 48));
	}

	[Fact]
	public void WavesAreCappedObstacle2TurnsBackAndWarningsBlink() {
		gm.trackSplits = 5;
		items.coinFrequency = 0;
		items.obs1Frequency = items.obs2Frequency = items.obs4Frequency = 100;
		items.spawnFrequency = 0.09f;
		Tap(210, 320);
		gm.score = 1300;
		Steps(24);
		Assert.Equal(new[] { 3, 2, 2 }, new[] { Count<Obstacle1>(), Count<Obstacle2>(), Count<Obstacle4>() });

		Transform drifter = Spawn<Transform>(items.obs2Prefab, 8.5f, 40);
		Steps(60);
		// Spawned at x 8.5, the Obstacle2 ends 60 frames later within 0.1 of that x.
		Assert.InRange(drifter.position.x, 8.4f, 8.6f);

		Warning warning = Spawn<Warning>(items.warningPrefab, 0, 10);
		Renderer look = warning.renderer;
		Steps(55);
		Assert.True(look.enabled);
		Steps(10);
		Assert.False(look.enabled);
		Steps(15);
		Assert.True(look.enabled);
		Steps(110);
		// A Warning converts to false once destroyed, through Object's bool operator.
		Assert.True(warning);
		Steps(15);
		Assert.False(warning);
	}

	[Fact]
	public void ACoinPopsTheScoreTextAndTheTrackScoreDoesNotCutItShort() {
		Tap(210, 320);
		Spawn<Coin>(items.coinPrefab, 0, 1);
		Steps(1);
		Assert.Equal(75, gm.Hud.scoreCounterStyle.fontSize);
		Steps(5);
		// Going from 75 to 65 in five frames is 2 a frame at 60 frames a second, 120 a second; at
		// 1/200 s that is 0.6 a frame, so the last 15 points take 25 frames, within the 30 run.
		Assert.Equal(65, gm.Hud.scoreCounterStyle.fontSize);
		// At 200 frames a second it still shrinks back, 0.6 of a point a frame.
		Time.deltaTime = 1f / 200;
		Steps(30);
		Assert.Equal(50, gm.Hud.scoreCounterStyle.fontSize);
	}
}
