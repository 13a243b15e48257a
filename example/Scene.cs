// What a scene file holds in the engine: the game's objects with their inspector fields filled.
using UnityEngine;

public static class Scene {

	public static void Load() {
		// Particles and trails are empty placeholders; so are the ground, cloud and mountain models,
		// rotated -90° about X as the imported models are.
		Transform particle = Engine.Prefab(new GameObject("Particle")).transform;

		GameObject game = new GameObject("GameManager");
		// The object is already in the scene, so AddComponent sends Awake here, before any field
		// below is set; Start only comes on the first Engine.Step, after Load has filled them all.
		GameManager gm = game.AddComponent<GameManager>();
		gm.gameSpeed = 1;
		gm.trackWidth = 12;
		gm.trackSplits = 3;
		gm.trackSpeed = 20;
		gm.camLocMenu = new Vector3(0, 3, -6);
		gm.camFocMenu = new Vector3(0, 2, 0);
		gm.camLocGame = new Vector3(0, 8, -12);
		gm.camFocGame = new Vector3(0, 2, 20);
		gm.camLocDead = new Vector3(0, 15, -20);
		gm.camFocDead = new Vector3(0, 0, 0);
		game.AddComponent<AudioSource>();

		// ItemManager, GroundManager and the AudioSource share the GameManager's object; the
		// GameManager reaches the item manager through its itemManager field, set further down.
		ItemManager items = game.AddComponent<ItemManager>();
		items.spawnDistance = 60;
		items.spawnFrequency = 1;
		items.coinFrequency = 30;
		items.obs1Frequency = 40;
		items.obs2Frequency = 30;
		items.obs3Frequency = 50;
		items.obs4Frequency = 30;
		items.barrageTrigger = 0.1f;
		items.mothershipTrigger = 0.1f;
		items.barrageDuration = 6;
		items.barrageFrequency = 0.5f;
		items.mothershipDuration = 12;

		// Coins stay Untagged while every other item is tagged Obstacle, so a search by that tag
		// finds obstacles, bullets and motherships but not coins.
		Coin coin = Item<Coin>("Untagged");
		coin.speed = 1;
		coin.coinParticle = particle;
		coin.gameObject.AddComponent<AudioSource>();
		items.coinPrefab = coin.transform;
		Obstacle1 obs1 = Item<Obstacle1>("Obstacle");
		obs1.speed = 1;
		obs1.obstacle1Particle = particle;
		items.obs1Prefab = obs1.transform;
		Obstacle2 obs2 = Item<Obstacle2>("Obstacle");
		obs2.speed = 1;
		obs2.obstacle1Particle = particle;
		items.obs2Prefab = obs2.transform;
		Obstacle3 obs3 = Item<Obstacle3>("Obstacle");
		obs3.speed = 1;
		// One particle prefab fills both fields, by chained assignment.
		obs3.obstacle1Particle = obs3.meteorTrail = particle;
		items.obs3Prefab = obs3.transform;
		Obstacle4 obs4 = Item<Obstacle4>("Obstacle");
		obs4.speed = 1;
		obs4.obstacle4Particle = particle;
		items.obs4Prefab = obs4.transform;
		Obstacle5 obs5 = Item<Obstacle5>("Obstacle");
		obs5.speed = 1;
		obs5.obstacle1Particle = obs5.barrageTrail = particle;
		items.obs5Prefab = obs5.transform;
		// The bullet goes into no ItemManager field; it is reached only as the mothership's
		// bulletPrefab.
		Bullet bullet = Item<Bullet>("Obstacle");
		bullet.speed = 1;
		bullet.deathParticle = bullet.bulletTrail = particle;
		Obstacle6 mothership = Item<Obstacle6>("Obstacle");
		mothership.speed = 1;
		mothership.obstacle6Particle = particle;
		mothership.bulletPrefab = bullet.transform;
		mothership.hangPosition = 40;
		mothership.hangDuration = 8;
		mothership.attackFrequency = 1.5f;
		mothership.gameObject.AddComponent<AudioSource>();
		items.obs6Prefab = mothership.transform;
		GameObject warning = Engine.Prefab(new GameObject("Warning"));
		// The warning gets a Renderer, which the tests watch blink, but no Collider, so the
		// trigger check never pairs it with anything.
		warning.AddComponent<Renderer>();
		warning.AddComponent<Warning>().Duration = 1;
		items.warningPrefab = warning.transform;

		GroundManager ground = game.AddComponent<GroundManager>();
		ground.groundPrefab = Model("Ground");
		ground.cloudPrefab = Model("Cloud");
		ground.mountainPrefab = Model("Mountain");
		// Five tiles of 20 make a chain 100 long, the jump the tests expect from a tile that
		// passes recycleOffset -30.
		ground.groundInstanceMax = 5;
		ground.groundLength = 20;
		ground.startPos = new Vector3(0, 0, -20);
		ground.recycleOffset = -30;
		ground.cloudInstanceMax = ground.mountainInstanceMax = 4;
		ground.cloudLength = ground.mountainLength = 60;
		ground.skyStartPos = new Vector3(0, 10, -150);

		GameObject camera = new GameObject("Camera");
		gm.cam = camera.AddComponent<Camera>();
		CameraManager cameraManager = camera.AddComponent<CameraManager>();
		// Both managers hold the same Camera component.
		cameraManager.cam = gm.cam;
		cameraManager.tmrMaxCamMove = 3;

		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<Player>().moveSpeedMax = 0.1f;
		player.AddComponent<Animation>();
		player.AddComponent<Rigidbody>();
		// Overlap needs twice the centre gap to be under the summed sizes on every axis; against
		// an item's 1.5 box that means an x gap under 1.25, and with the centre at y 3 this box
		// spans y 0 to 6.
		Collider body = player.AddComponent<Collider>();
		body.size = new Vector3(1, 6, 1);
		body.center = new Vector3(0, 3, 0);
		gm.player = player.transform;
		gm.itemManager = items;

		GameObject screen = new GameObject("Screen");
		GUIManager gui = screen.AddComponent<GUIManager>();
		gui.guiSkin = new GUISkin();
		// FindStyle looks a style up by name, so only these three names find one; any other gives
		// null.
		gui.guiSkin.customStyles = new[] { new GUIStyle { name = "Title" }, new GUIStyle { name = "label" }, new GUIStyle { name = "button" } };
		gui.titleTexture = new Texture();
		gm.Hud = screen.AddComponent<HUD>();
		gm.Hud.scoreCounterStyle = new GUIStyle();
		screen.AddComponent<GUITexture>();
		screen.AddComponent<OverlayBlack>();
		screen.AddComponent<PlayAdController>();
		screen.AddComponent<DebugState>();
	}

	/// <summary>A prefab of a flying item, with its body and a box to meet the player.</summary>
	static T Item<T>(string tag) where T : MonoBehaviour {
		GameObject item = Engine.Prefab(new GameObject(typeof(T).Name));
		item.tag = tag;
		item.AddComponent<Rigidbody>();
		item.AddComponent<Collider>().size = new Vector3(1.5f, 1.5f, 1.5f);
		// The behaviour is added last, to an object already taken out of the scene, so it gets no
		// Awake here; each Instantiate copy gets one instead.
		return item.AddComponent<T>();
	}

	static Transform Model(string name) {
		Transform model = Engine.Prefab(new GameObject(name)).transform;
		model.rotation = Quaternion.Euler(-90, 0, 0);
		return model;
	}
}
