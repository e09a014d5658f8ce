// The host's part of the engine: builds level 0 (the splash) and level 1 (the game) from the game's
// real classes, with the fields a scene would hold. Art is blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using TorlaVik;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class Scenes
{
	public const int TrackCount = 15;
	public const float SegmentLength = 100;
	public static readonly Vector3 StartTrackPosition = new Vector3(-3.9f, 6.66f, 0);

	public static void Register()
	{
		Engine.RegisterLevel(0, Splash);
		Engine.RegisterLevel(1, Game);
	}

	/// <summary>Level 0: the logo, the loading slider and the social manager prefab.</summary>
	static void Splash()
	{
		GameObject score = Engine.Prefab(Obj("FbScore"));
		Add<FbScore>(score);
		GameObject manager = Engine.Prefab(Obj("SocialManager"));
		Add<Invite_FR>(manager, ("scoreObject", score), ("UIFBAvatar", UI("Avatar", manager.transform)));
		manager.GetComponent<Invite_FR>().UIFBAvatar.AddComponent<Image>();

		GameObject canvas = UI("SplashCanvas");
		Wire(Add<goToMainPage>(canvas, ("facebookmanager", manager), ("logoobject", UI("Logo", canvas.transform, false)),
			("animatedobject", UI("AnimatedLogo", canvas.transform, false))));
	}

	/// <summary>Level 1: the hub, the systems, the player and the track, and every page.</summary>
	static void Game()
	{
		var listeners = Add<Listeners>(Obj("Listeners"));
		var sound = Add<LagoseSound>(Obj("Sound"), ("soundassets", Sounds()));
		Add<GameSettings>(Obj("GameSettings"));
		var assets = new Assets();
		Add<GameAssets>(Obj("GameAssets"), ("MysteryBox", assets.Props[POWERUP.MYSTERY_BOX].transform), ("keyprefab", assets.Props[POWERUP.KEY]),
			("vehicleprefabs", new List<GameObject>()), ("coinparent", Obj("AirCoins")), ("opentruck", Engine.Prefab(Obj("Opentruck"))));
		DummyTrackGenerator generator = Track(assets);
		LagosePlayerController player = Player("Player", new Vector3(2.755f, 7.66f, 5), assets);
		var characters = Enumerable.Range(1, 4).Select(i => Player("Character" + i, new Vector3(2.755f, 7.66f, 5), assets)).ToList();
		var tutorial = Wire(Add<Tutorial>(UI("Tutorial"), ("StartTrack", generator.GetComponentsInChildren<TrackController>(true).FirstOrDefault())));
		var camera = Add<PlayerCamera>(Obj("Camera"), ("target", player.transform.Find("CameraPoint")));
		Add<SwipeControl>(Obj("SwipeControl"));

		GameObject controllers = Obj("GameController");
		var coins = Add<ObstacleCoinPowerupController>(controllers);
		Add<GameController>(controllers, ("Player", player.gameObject), ("obscoinpowerupscript", coins), ("playercamera", camera));
		Wire(Add<coinScript>(Obj("coinScript")));
		Add<InAppPurchase>(Obj("InAppPurchase"));

		GameObject party = Obj("Party", null, false);
		Add<PartySceneCamera>(party, ("CameraObject", Obj("PartyCamera", party.transform)), ("_Angle", 10f), ("_Period", 1f));

		GameObject canvas = UI("Canvas");
		var viewer = canvas.AddComponent<TargetsViewer>();
		viewer.pages = new List<MonoBehaviour>
		{
			Page<Homepage>(canvas, false, ("partiesobjects", new List<GameObject> { party })),
			Page<ChoosePlayer>(canvas), Page<SettingPage>(canvas), Page<Fbleaderboard>(canvas), Page<Puarchasepage>(canvas),
			Page<StorePage>(canvas), Map(canvas), GamePlay(canvas), Page<Pausepage>(canvas), Page<DeadPage>(canvas),
			Page<TutorialPage>(canvas), BoxPrize(canvas), Page<CongratulationPage>(canvas), Page<FBPopup>(canvas), Page<ErrorPopup>(canvas),
		};
		Transform models = UI("Models", viewer.pages.OfType<ChoosePlayer>().First().transform).transform;
		var selection = Add<SelectionCharecture>(Obj("Selection"), ("set_first_player", characters[0].gameObject),
			("set_second_player", characters[1].gameObject), ("set_third_player", characters[2].gameObject),
			("set_fourth_player", characters[3].gameObject), ("pc", camera),
			("typeOfPlayer", Enumerable.Range(1, 4).Select(i => Obj("Model" + i, new Vector3(137 * i, 0, 0), models)).ToList()));
		Wire(selection);
		GameObject rows = UI("Rows", viewer.pages.OfType<Fbleaderboard>().First().transform);
		GameObject row = Engine.Prefab(UI("Row"));
		Wire(Add<ChunkMono>(row));
		Add<LeaderboardPanel>(Obj("LeaderboardPanel"), ("rowprefab", row.GetComponent<ChunkMono>()), ("content", rows.transform));
		Transform settings = viewer.pages.OfType<SettingPage>().First().transform;
		foreach (var name in new[] { "MusicToggle", "SoundToggle" })
		{
			GameObject toggle = UI(name, settings);
			toggle.AddComponent<Toggle>();
			toggle.AddComponent<ToggleButton>();
		}
		var board = Add<leaderboard>(UI("FriendsBoard", canvas.transform), ("friendsscorepanel", new List<GameObject>()),
			("friendsimagepanel", new List<GameObject>()), ("friendsnamepanel", new List<GameObject>()));
		Set(board, "imageprefab", Engine.Prefab(UI("FriendImage")));
		board.imageprefab.AddComponent<Image>();
		foreach (var prefab in new[] { "scoreprefab", "textprefab" })
		{
			Set(board, prefab, Engine.Prefab(UI(prefab)));
			((GameObject)Get(board, prefab)).AddComponent<Text>();
		}
		Wire(board);

		Set(listeners, "playercontrollerdummy", player);
		Set(listeners, "trackgenerator", generator);
		Set(listeners, "removingtypes", new[] { "LagosePlayerAnimation", "LagosePlayerGadgets", "LagosePlayerController", "SphereTrigger" });
		Set(listeners, "playablleclasses", new List<MonoBehaviour> { generator, sound, tutorial, camera, selection, player });
	}

	static T Page<T>(GameObject canvas, bool hidden = true, params (string, object)[] fields) where T : MonoBehaviour, new()
	{
		T page = Add<T>(UI(typeof(T).Name, canvas.transform), fields);
		Set(page, "isHideObject", hidden);
		return Wire(page);
	}

	static MapPage Map(GameObject canvas)
	{
		GameObject map = UI("MapPage", canvas.transform);
		var levels = Enumerable.Range(1, TrackCount / 5).Select(n =>
		{
			GameObject b = UI(n.ToString(), map.transform);
			b.AddComponent<PointerClicked>();
			return b.AddComponent<Button>();
		}).ToList();
		var page = Add<MapPage>(map, ("levels", levels), ("isHideObject", true));
		return Wire(page);
	}

	static GamePlay GamePlay(GameObject canvas)
	{
		var page = Page<GamePlay>(canvas);
		Transform counter = UI("HoverboardCounter", page.transform).transform;
		page.transform.Find("hoverboard").SetParent(counter, false);
		page.transform.Find("keyrevivebutton").SetParent(page.transform.Find("keypanel"), false);
		page.transform.Find("keynumber").SetParent(page.transform.Find("keypanel"), false);
		return page;
	}

	static BoxPrizePage BoxPrize(GameObject canvas)
	{
		var page = Page<BoxPrizePage>(canvas, true, ("randomprices", new[] { ("KEY", 2), ("COIN", 500), ("BOOSTER", 1), ("HOVERBOARD", 2) }
			.Select(p => new RandomPrices { pricename = p.Item1, priceamount = p.Item2 }).ToList()));
		foreach (var text in new[] { "keytext", "cointext" })
			Animation(((Text)Get(page, text)).gameObject, Clip("prize", 1));
		return page;
	}

	static SoundAssets Sounds()
	{
		var assets = new SoundAssets { soundassets = new List<SoundAsset>() };
		foreach (var name in new[] { "background", "buttonclick", "swipe", "coin", "death", "jetpack", "powerup", "party", "horn", "crowd" })
			assets.soundassets.Add(new SoundAsset { statename = name, clip = new AudioClip { name = name, length = 0.5f },
				volume = 1, soundpitch = 1, isloop = name == "background" || name == "party", isPlayOnAwake = name == "background" });
		return assets;
	}

	/// <summary>A runner: the controller with its animation, gadgets, chaser and camera point.</summary>
	static LagosePlayerController Player(string name, Vector3 position, Assets assets)
	{
		GameObject go = Obj(name);
		go.tag = "Player";
		go.transform.position = position;
		Add<CharacterController>(go, ("radius", 0.4f), ("height", 2f));
		Obj("CameraPoint", new Vector3(0, 3, -6), go.transform);
		GameObject body = Obj("Body", go.transform);
		GameObject police = Obj("Police", new Vector3(0, 0, -20), go.transform);
		var chaser = Add<PoliceCharacterAnimation>(go, ("policecharacter", police), ("policerun", Clip("policerun", 1, WrapMode.Loop)),
			("dodgeleft", Clip("policeleft", 0.5f)), ("dodgeright", Clip("policeright", 0.5f)),
			("attackplayer", Clip("policeattack", 1, WrapMode.Loop)), ("jumpclip", Clip("policejump", 0.5f)));
		chaser.policeanimation = Animation(police, chaser.policerun, chaser.dodgeleft, chaser.dodgeright, chaser.attackplayer, chaser.jumpclip);

		var loops = new[] { LAGOSEANIMATIONS.IDLE, LAGOSEANIMATIONS.RUN, LAGOSEANIMATIONS.BOARDIDLE, LAGOSEANIMATIONS.JETPACK, LAGOSEANIMATIONS.SHOERUN };
		var db = new CharacterAnimations();
		foreach (LAGOSEANIMATIONS mode in Enum.GetValues(typeof(LAGOSEANIMATIONS)))
			db.animators.Add(new ChunkAnimator { lagosanim = mode, animationspeed = 1,
				animator = Clip(mode.ToString().ToLower(), 0.6f, loops.Contains(mode) ? WrapMode.Loop : WrapMode.Once) });
		Animation(go, db.animators.Select(a => a.animator).ToArray());

		var controller = Add<LagosePlayerController>(go, ("playmode", PLAYMODE.NONE), ("playerrunmode", PLAYERMOVEMODE.NONE),
			("flashanimation", Animation(Obj("Flash", go.transform), Clip("flash", 0.3f))),
			("effectanimation", Animation(Obj("Effect", go.transform), Clip("effect", 0.3f))),
			("poweruptimer", new PowerupTimer { JetpackTime = 100, HoverboarTime = 300, MagnetTime = 300, ShoesTime = 300, airgroundtimer = 50 }));
		Add<LagosePlayerAnimation>(go, ("animationdb", db));
		GameObject sphere = Obj("SphereTrigger", go.transform);
		Box(sphere, new Vector3(1, 1.5f, 10), true, new Vector3(0, 0.25f, 5));
		sphere.AddComponent<SphereTrigger>();
		GameObject magnet = Obj("MagnetArea", go.transform);
		Box(magnet, new Vector3(8, 4, 12), true, new Vector3(0, 0, 4));
		Add<PowerupManagement>(magnet, ("coinprefab", assets.Coin), ("xpositions", new List<float>()));
		Box(Obj("RemoveBacks", go.transform), new Vector3(12, 6, 1), true, new Vector3(0, 0, -8)).gameObject.AddComponent<RemoveBacks>();
		GameObject enabler = Obj("ObstacleEnabler", go.transform);
		Box(enabler, new Vector3(10, 6, 4), true, new Vector3(0, 0, 60));
		enabler.AddComponent<ObstacleEnable>();
		Wire(Add<LagosePlayerGadgets>(go, ("blinkingObjects", new List<GameObject> { body })));
		return controller;
	}

	/// <summary>The generator, its segment prefabs, and the start segment in the scene.</summary>
	static DummyTrackGenerator Track(Assets assets)
	{
		var prefabs = Enumerable.Range(0, TrackCount).Select(i => Engine.Prefab(Segment(i, assets))).ToList();
		GameObject start = Segment(0, assets);
		start.transform.position = StartTrackPosition;
		return Add<DummyTrackGenerator>(Obj("TrackGenerator"), ("trackprefabs", prefabs), ("startTrack", start),
			("MAX_TRACKER", 30f), ("MAX_z", SegmentLength));
	}

	/// <summary>The prefabs the segments and the player share: a coin and the power-up props.</summary>
	class Assets
	{
		public GameObject Coin = Engine.Prefab(Coin("CoinEffect", Vector3.zero, null));
		public Dictionary<POWERUP, GameObject> Props = new[] { POWERUP.COIN_MAGNET, POWERUP.JETPACK, POWERUP.SUPER_SHOES, POWERUP.MYSTERY_BOX, POWERUP.KEY }
			.ToDictionary(p => p, p => Engine.Prefab(Prop(p, Vector3.zero, null)));
	}

	static GameObject Coin(string name, Vector3 position, Transform parent)
	{
		GameObject coin = Obj(name, position, parent);
		Box(coin, new Vector3(1, 1, 1));
		coin.AddComponent<CoinCollider>();
		Add<CoinVisibleAnimation>(coin, ("animation", Animation(coin, Clip("spin", 1, WrapMode.Loop))));
		return coin;
	}

	static GameObject Prop(POWERUP kind, Vector3 position, Transform parent)
	{
		GameObject prop = Obj(kind == POWERUP.MYSTERY_BOX ? "MysteryBox" : kind.ToString(), position, parent);
		Box(prop, new Vector3(1, 1, 1));
		Add<PropCollider>(prop, ("powerupmode", kind));
		Obj("Model", prop.transform);
		return prop;
	}

	/// <summary>An obstacle: its body, and a hit trigger on the face the player meets.</summary>
	static GameProp Obstacle(string name, OBSTACLE_TYPE type, Vector3 position, Vector3 size, Transform parent, OBSTACLECOLLISIONMODE hit, Vector3 hitCenter, Vector3 hitSize)
	{
		GameObject go = Obj(name, position, parent);
		Box(go, size, false, new Vector3(0, size.y / 2, 0));
		go.AddComponent<MeshRenderer>();
		var prop = Add<GameProp>(go, ("obstacle_type", type), ("prop_type", PROP_TYPES.OBSTACLE), ("isFixMove", name.StartsWith("Truck")));
		GameObject trigger = Obj("Hit", hitCenter, go.transform);
		Box(trigger, hitSize);
		Add<ObstacleColliderTrigger>(trigger, ("obsmode", hit));
		return prop;
	}

	static float Lane(int lane) { return 6.655f + 2.105f * lane; }

	/// <summary>
	/// Segment i: a road SegmentLength long, the spawner and activator triggers, a sound trigger,
	/// its TrackController with power-up points, and by its index: the tutorial markers (0),
	/// obstacles and a power-up prop (1 to 4 in turn), a bridge (6, 11, the first of levels 2 and 3), an escape (13).
	/// </summary>
	static GameObject Segment(int i, Assets assets)
	{
		GameObject track = Obj("Track" + i.ToString("00"));
		Transform t = track.transform;
		Box(Obj("Road", new Vector3(Lane(0), -0.5f, SegmentLength / 2), t), new Vector3(12, 1, SegmentLength), false);
		Box(Obj("LevelSpawner", new Vector3(Lane(0), 1, 50), t), new Vector3(12, 40, 1)).gameObject.AddComponent<LevelSpawner>();
		Box(Obj("NextTrackActivator", new Vector3(Lane(0), 1, 60), t), new Vector3(12, 40, 1)).gameObject.AddComponent<NextTrackActivator>();
		Box(Obj("SoundTrigger", new Vector3(Lane(0), 1, 20), t), new Vector3(12, 40, 1)).gameObject.AddComponent<SoundTrigger>();
		GameObject obstacles = Obj("Obstacles", t, false);
		Transform holder = Obj("Holder", obstacles.transform).transform;
		Add<ObstacleActivator>(track, ("obstacle", obstacles), ("soundtriggers", new List<SoundTrigger>()));

		GameObject controller = Obj("TrackController", t);
		var points = new[] { -1, 0, 1 }.Select(l => Obj("PowerupPoint", new Vector3(Lane(l), 0.5f, 90), controller.transform).transform).ToList();
		Add<TrackController>(controller, ("powerup_points", points), ("powerup_prefabs", assets.Props.Values.Select(p => p.transform).ToList()),
			("obstacle_prefabs", new List<Transform>()), ("coin_system", new List<CoinSystem>()), ("vehicle_prefabs", new List<Transform>()),
			("invisible_obstacles", new List<Transform>()), ("obstacle_points", new List<Transform>()), ("vehicle_points", new List<Transform>()),
			("invisible_points", new List<Transform>()));
		Coins(t, i % 2 == 0 ? COIN_DRAW_MODE.LINEAR : COIN_DRAW_MODE.CENTER_ARC, assets);

		if (i == 0)
		{
			GameObject tutorial = Obj("Tutorial", controller.transform, false);
			foreach (var (marker, z) in new[] { ("TutorialRight", 25), ("TutorialLeft", 40), ("TutorialUp", 55), ("TutorialDown", 70) })
				Box(Obj(marker, new Vector3(Lane(0), 1, z), tutorial.transform), new Vector3(12, 40, 1));
		}
		else if ((i - 1) % 4 == 0)
		{
			Obstacle("Barrier", OBSTACLE_TYPE.JUMP, new Vector3(Lane(0), 0, 30), new Vector3(2, 1, 0.5f), holder, OBSTACLECOLLISIONMODE.DEATH, new Vector3(0, 0.5f, -0.5f), new Vector3(1.8f, 1, 0.4f));
			Prop(POWERUP.COIN_MAGNET, new Vector3(Lane(0), 0.5f, 75), holder);
			for (int z = 86; z <= 94; z += 2)
				Coin("CoinEffect", new Vector3(Lane(-1), 0.5f, z), holder);
		}
		else if ((i - 1) % 4 == 1)
		{
			Obstacle("Bigup", OBSTACLE_TYPE.DOWN, new Vector3(Lane(0), 0, 30), new Vector3(2, 3, 0.5f), holder, OBSTACLECOLLISIONMODE.DEATH, new Vector3(0, 1, -0.5f), new Vector3(1.8f, 2, 0.4f));
			Prop(POWERUP.JETPACK, new Vector3(Lane(0), 0.5f, 75), holder);
		}
		else if ((i - 1) % 4 == 2)
		{
			for (int z = 15; z <= 90; z += 15)
			{
				GameProp block = Obstacle("Block", OBSTACLE_TYPE.NONE, new Vector3(Lane(-1), 0, z), new Vector3(1.5f, 2, 1), holder, OBSTACLECOLLISIONMODE.MOVELEFT, new Vector3(0, 1, -0.6f), new Vector3(1.2f, 2, 0.2f));
				Add<ObstacleColliderTrigger>(Box(Obj("Side", new Vector3(0.85f, 1, 0), block.transform), new Vector3(0.2f, 2, 4)).gameObject, ("obsmode", OBSTACLECOLLISIONMODE.MOVERIGHT));
			}
			Obstacle("Truck1", OBSTACLE_TYPE.NONE, new Vector3(Lane(1), 0, 60), new Vector3(1.5f, 3, 8), holder, OBSTACLECOLLISIONMODE.MOVERIGHT, new Vector3(0, 1, -4.1f), new Vector3(1.2f, 2, 0.2f));
			Prop(POWERUP.SUPER_SHOES, new Vector3(Lane(0), 0.5f, 75), holder);
		}
		else
		{
			Obstacle("Barrier", OBSTACLE_TYPE.JUMP, new Vector3(Lane(0), 0, 30), new Vector3(2, 1, 0.5f), holder, OBSTACLECOLLISIONMODE.DEATH, new Vector3(0, 0.5f, -0.5f), new Vector3(1.8f, 1, 0.4f));
			Prop(POWERUP.KEY, new Vector3(Lane(0), 0.5f, 70), holder);
			Prop(POWERUP.MYSTERY_BOX, new Vector3(Lane(0), 0.5f, 80), holder);
		}
		if (i % 5 == 1 && i > 5)
		{
			Add<BridgeTrigger>(Box(Obj("BridgeStart", new Vector3(Lane(0), 1, 5), t), new Vector3(12, 40, 1)).gameObject, ("charactermovemode", PLAYERMOVEMODE.BRIDGE));
			Add<BridgeTrigger>(Box(Obj("BridgeEnd", new Vector3(Lane(0), 1, 95), t), new Vector3(12, 40, 1)).gameObject, ("charactermovemode", PLAYERMOVEMODE.RUN));
		}
		if (i == 13)
			Wire(Box(Obj("Escape", new Vector3(Lane(0), 1, 85), t), new Vector3(12, 40, 1)).gameObject.AddComponent<EscapeTrigger>());

		GameObject buildings = Obj("Buildings", t);
		buildings.AddComponent<MeshFilter>();
		for (int side = -1; side <= 1; side += 2)
			Add<MeshFilter>(Obj("Building", new Vector3(Lane(0) + side * 8, 0, 50), buildings.transform), ("sharedMesh", Cube()));
		buildings.AddComponent<MeshCombiner>();
		return track;
	}

	static Mesh Cube()
	{
		return new Mesh { vertices = Enumerable.Range(0, 8).Select(v => new Vector3(v & 1, (v >> 1) & 1, (v >> 2) & 1)).ToArray() };
	}

	/// <summary>Coins drawn by InstantiateCoins: a line between two points, or a pre-placed arc.</summary>
	static void Coins(Transform track, COIN_DRAW_MODE mode, Assets assets)
	{
		GameObject coins = Obj("Coins", track);
		GameObject linear = Obj("linear", coins.transform, false);
		var points = new[] { 18, 38 }.Select(z => Obj("Point", new Vector3(Lane(0), 0.5f, z), linear.transform)).ToList();
		Add<instantiateCoinsLinearly>(linear, ("points", points), ("coin_prefab", assets.Coin), ("noOfCoins", 10));
		GameObject arc = Obj("center_arc", coins.transform, false);
		for (int c = 0; c < 10; c++)
			Coin("CoinEffect", new Vector3(Lane(0), 0.5f + 2 * Mathf.Sin(c * 0.314f), 40 + 2 * c), arc.transform);
		Wire(Add<InstantiateCoins>(coins, ("currentCoinDrawMode", mode), ("coinPrefab", assets.Coin), ("linear", linear), ("center_arc", arc)));
	}
}
