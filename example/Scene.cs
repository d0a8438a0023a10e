/*
 * Builds the scene in code. Objects made by Add are registered under their names for Program's
 * send command and for State. Scripts get their fields assigned while the root is inactive, so a
 * single activation runs Awake and OnEnable for the whole tree, and a first frame then runs Start.
 * Road objects are likewise kept inactive until set up, and Hit hands them to the snake as a
 * trigger contact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scene, set up in code as the engine would load it: the scripts' objects with their fields
/// set, then activated together.
/// </summary>
public class Scene
{
	public RoadManager road;
	public GameObject snake;
	public StoreMenuUI store;
	public CheatDiff cheat;
	public ScrollingBG background;
	public TransitionScene transition;
	public UILabel notice;
	public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	Sprite blueSprite = new Sprite { name = "blue" }, specialSprite = new Sprite { name = "special" };

	public static Scene Build()
	{
		// Clearing first destroys anything from an earlier build and resets time and input, so the
		// static instances are taken over by this build's scripts when they wake.
		Engine.Clear();
		Scene s = new Scene();
		Transform root = s.Add("Scene", null).transform;
		// With the root inactive, each child attached below is not live, so AddComponent wakes
		// nothing and no Awake or OnEnable runs before the fields below are assigned.
		root.gameObject.SetActive(false);

		Audio audio = s.Add("Audio", root).AddComponent<Audio>();
		audio.source = audio.gameObject.AddComponent<AudioSource>();
		audio.wallSound = Clip("wallSound");
		audio.move_left = Clip("move_left");
		audio.move_right = Clip("move_right");
		audio.inGame_NewLevel = Clip("inGame_NewLevel");
		audio.inGame_NewLevel_Sound = Clip("inGame_NewLevel_Sound");
		audio.click = Clip("click");
		s.Add("GameData", root).AddComponent<GameData>();
		s.Add("GameLogic", root).AddComponent<GameLogic>();

		Effects effects = s.Add("Effects", root).AddComponent<Effects>();
		effects.scoreEffect4Prefab = Rings("ScoreEffect4", ScoreEffect.ScoreEffectType.type4, 4);
		effects.scoreEffectSpecialPrefab = Rings("ScoreEffectSpecial", ScoreEffect.ScoreEffectType.type3, 3);

		GameObject road = s.Add("Road", root);
		s.road = road.AddComponent<RoadManager>();
		s.road.road = road.AddComponent<SpriteRenderer>();
		s.road.inputHandler = road.AddComponent<InputHandler>();
		// RoadManager.Start sets level to startDiff + 1 and picks the color by level % 4: with
		// startDiff 0 the road starts cyan, and upgrades step through green, yellow, white, then
		// cyan again.
		s.road.roadColors = new[] { Color.white, Color.cyan, Color.green, Color.yellow };
		s.road.scoreTarget = s.Add("Score", root).transform;
		s.road.scoreTarget.localPosition = new Vector3(0, 5, 0);
		// The prefab has no parent and is inactive, so its FlyEffect stays asleep;
		// RoadManager.scoreUp spawns awake copies of it through the FlyScore pool.
		s.road.flyScorePrefab = Prefab("FlyScore");
		s.road.flyScorePrefab.AddComponent<SpriteRenderer>();
		s.road.flyScorePrefab.AddComponent<FlyEffect>();
		s.snake = s.Add("Snake", root);
		s.road.snakeDrawer = s.snake.AddComponent<SnakeDrawer>();
		s.snake.AddComponent<PlayerLine>();

		s.background = s.Add("Background", root).AddComponent<ScrollingBG>();
		s.background.scrollBGs = new GameObject[3];
		s.background.speeds = new[] { 0.1f, 0.2f, 0.3f };
		for (int i = 0; i < 3; i++)
		{
			s.background.scrollBGs[i] = s.Add("Layer" + i, s.background.transform);
			s.background.scrollBGs[i].AddComponent<Renderer>().sharedMaterial = new Material { name = "Layer" + i };
		}

		GameObject overlay = s.Add("Overlay", root);
		overlay.tag = "Overlay";
		overlay.AddComponent<UIPanel>().alpha = 0;
		s.transition = s.Add("Transition", root).AddComponent<TransitionScene>();
		NotificationUI notices = s.Add("Notices", root).AddComponent<NotificationUI>();
		s.notice = notices.label = notices.gameObject.AddComponent<UILabel>();
		MMS_API api = s.Add("MMS", root).AddComponent<MMS_API>();
		api.gameObject.AddComponent<MMSManager>().mms = api;

		s.store = s.Add("Store", root).AddComponent<StoreMenuUI>();
		Transform store = s.store.transform;
		s.store.buyHearts10 = s.Button("BuyHearts10", store, 200);
		s.store.buyHearts25 = s.Button("BuyHearts25", store, 100);
		s.store.buyHearts100 = s.Button("BuyHearts100", store, 0);
		s.store.noAds = s.Button("NoAds", store, -100);
		s.store.watch = s.Button("Watch", store, -200);
		s.store.invite = s.Button("Invite", store, -300);
		s.store.home = s.Button("Home", store, -400);
		s.store.restoreBtn = s.Button("Restore", store, -500);
		s.store.buyBtn = s.store.noAds.GetComponent<UI2DSprite>();
		s.store.priceHearts10 = s.Label("PriceHearts10", s.store.buyHearts10.transform);
		s.store.priceHearts25 = s.Label("PriceHearts25", s.store.buyHearts25.transform);
		s.store.priceHearts100 = s.Label("PriceHearts100", s.store.buyHearts100.transform);
		s.store.priceAds = s.Label("PriceAds", s.store.noAds.transform);
		s.store.buyBtnText = s.Label("BuyBtnText", s.store.noAds.transform);
		s.store.heartNo = s.Label("HeartNo", store);

		s.cheat = s.Add("Cheat", root).AddComponent<CheatDiff>();
		s.cheat.startDiff = s.Label("StartDiff", s.cheat.transform);
		s.cheat.debugMode = s.Label("DebugMode", s.cheat.transform);
		s.Add("Help", root).AddComponent<HelpUI>().home = s.Button("HelpHome", root, -400);

		// Activating the root wakes the tree in order: each object's components as they were
		// added, then its children as they were attached; the frame after runs Start for all of
		// them.
		root.gameObject.SetActive(true);
		Engine.Step(1 / 60f);
		return s;
	}

	/// <summary>Runs frames at 60 a second.</summary>
	public static void Wait(float seconds)
	{
		// The frame count is seconds times 60, rounded: wait 0.5 runs 30 frames and wait 0.001
		// runs none; Program then adds its own frame.
		for (int i = 0; i < Math.Round(seconds * 60); i++)
		{
			Engine.Step(1 / 60f);
		}
	}

	/// <summary>A finger held at x, y: the first touch, and the mouse as the engine reports it.</summary>
	public static void Touch(float x, float y)
	{
		Engine.mouseButton = true;
		Engine.mousePosition = new Vector3(x, y, 0);
		Engine.touches.Clear();
		Engine.touches.Add(new Vector2(x, y));
	}

	GameObject Add(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		// A later object with the same name replaces the earlier entry, so send and State reach
		// only the newest one.
		objects[name] = go;
		return go;
	}

	GameObject Button(string name, Transform parent, float y)
	{
		GameObject go = Add(name, parent);
		go.transform.localPosition = new Vector3(0, y, 0);
		go.AddComponent<UI2DSprite>();
		go.AddComponent<BoxCollider>();
		go.AddComponent<ButtonHoverBehaviour>();
		return go;
	}

	UILabel Label(string name, Transform parent)
	{
		return Add(name, parent).AddComponent<UILabel>();
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name, length = 0.3f };
	}

	/// <summary>An inactive object outside the scene, as a prefab is.</summary>
	public static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>A ring effect prefab: type4 rings tween their sprites, the others play animations.</summary>
	public static GameObject Rings(string name, ScoreEffect.ScoreEffectType type, int count)
	{
		GameObject prefab = Prefab(name);
		ScoreEffect effect = prefab.AddComponent<ScoreEffect>();
		effect.scoreStyle = type;
		effect.time = 0.5f;
		effect.size = 2;
		effect.rounds = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			effect.rounds[i] = new GameObject(name + "Ring" + i);
			effect.rounds[i].transform.parent = prefab.transform;
			effect.rounds[i].AddComponent<SpriteRenderer>();
			effect.rounds[i].AddComponent<Animation>();
		}
		prefab.AddComponent<Animation>();
		return prefab;
	}

	/// <summary>A road object appears: made inactive, set up, then activated.</summary>
	GameObject Appear(string name, string tag)
	{
		// Starting inactive keeps the scripts added by Obstacle, Point and Heart asleep until
		// their fields are set; these objects are not registered, so send cannot reach them.
		GameObject go = Prefab(name);
		go.tag = tag;
		go.transform.parent = road.transform;
		go.transform.localPosition = new Vector3(0, 2, 0);
		go.AddComponent<Collider2D>();
		return go;
	}

	public GameObject Obstacle(ObstacleType type)
	{
		GameObject go = Appear(type == ObstacleType.Text ? "Marker" : "Obstacle", "obstacle");
		MovingObstacle obstacle = go.AddComponent<MovingObstacle>();
		// The type must be set before SetActive(true), because MovingObstacle.OnEnable clears
		// RoadManager's passed flag only when it already sees Text.
		obstacle.type = type;
		obstacle.text = go.AddComponent<Animation>();
		go.SetActive(true);
		return go;
	}

	public GameObject Point(ScoreColorPointType color)
	{
		GameObject go = Appear("Point", "score");
		MusicScale scale = go.AddComponent<MusicScale>();
		scale.sprite1 = new GameObject("PointSprite").AddComponent<SpriteRenderer>();
		scale.sprite1.transform.parent = go.transform;
		scale.colorSprites = new[] { blueSprite, specialSprite };
		go.SetActive(true);
		// Init runs after activation, so MusicScale's Awake and OnEnable have already run.
		scale.Init(color);
		return go;
	}

	public GameObject Heart()
	{
		GameObject go = Appear("Heart", "heart");
		HeartEffects heart = go.AddComponent<HeartEffects>();
		heart.heartRender = go.AddComponent<SpriteRenderer>();
		heart.heartEffects = new GameObject("HeartBurst");
		heart.heartEffects.transform.parent = go.transform;
		// The burst keeps its own inactive state when the heart is activated, so it stays hidden
		// until something activates it.
		heart.heartEffects.SetActive(false);
		go.SetActive(true);
		return go;
	}

	/// <summary>The snake touches a road object.</summary>
	public void Hit(GameObject roadObject)
	{
		// The engine loop runs no physics, so this message is the only way a contact reaches the
		// snake; each of its components that has OnTriggerEnter2D gets the collider.
		snake.SendMessage("OnTriggerEnter2D", roadObject.GetComponent<Collider2D>());
	}

	public string State()
	{
		// The offset is the snake's local x with two decimals; the labels come from every
		// registered object that has a UILabel.
		return "offset " + snake.transform.localPosition.x.ToString("0.00") + ", running " + RoadManager.running + ", level " + road.level
			+ ", score " + GameData.instance.score + ", hearts " + PlayerData.currentHearts
			+ "\nlabels: " + string.Join(", ", objects.Values.Select(o => o.GetComponent<UILabel>()).Where(l => l != null).Select(l => l.gameObject.name + " '" + l.text + "'"));
	}
}
