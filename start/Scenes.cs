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
		DummyTrackGenerator generator = Track();
		LagosePlayerController player = Player("Player", new Vector3(2.755f, 7.66f, 5));
		var characters = Enumerable.Range(1, 4).Select(i => Player("Character" + i, new Vector3(2.755f, 7.66f, 5), false)).ToList();
		var tutorial = Wire(Add<Tutorial>(UI("Tutorial"), ("StartTrack", generator.GetComponentsInChildren<TrackController>(true).FirstOrDefault())));
		var camera = Add<PlayerCamera>(Obj("Camera"), ("target", player.transform.Find("CameraPoint")));
		Add<SwipeControl>(Obj("SwipeControl"));
		var selection = Add<SelectionCharecture>(Obj("Selection"), ("set_first_player", characters[0].gameObject),
			("set_second_player", characters[1].gameObject), ("set_third_player", characters[2].gameObject),
			("set_fourth_player", characters[3].gameObject), ("pc", camera));
		Set(selection, "typeOfPlayer", Enumerable.Range(1, 4).Select(i => Obj("Model" + i, new Vector3(i * 2, 0, 0), selection.transform)).ToList());
		Wire(selection);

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
		GameObject rows = UI("Rows", viewer.pages.OfType<Fbleaderboard>().First().transform);
		GameObject row = Engine.Prefab(UI("Row"));
		Wire(Add<ChunkMono>(row));
		Add<LeaderboardPanel>(rows, ("rowprefab", row.GetComponent<ChunkMono>()), ("content", rows.transform));

		Set(listeners, "playercontrollerdummy", player);
		Set(listeners, "trackgenerator", generator);
		Set(listeners, "removingtypes", new[] { "LagosePlayerController", "LagosePlayerGadgets", "LagosePlayerAnimation" });
		Set(listeners, "playablleclasses", new List<MonoBehaviour> { generator, sound, tutorial, camera, selection, player,
			player.GetComponentInChildren<SphereTrigger>(), player.GetComponentInChildren<PowerupManagement>() }.Where(c => c != null).ToList());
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
		foreach (var name in new[] { "background", "buttonclick", "swipe", "coin", "death", "jetpack", "powerup", "party" })
			assets.soundassets.Add(new SoundAsset { statename = name, clip = new AudioClip { name = name, length = 0.5f },
				volume = 1, soundpitch = 1, isloop = name == "background" || name == "party", isPlayOnAwake = name == "background" });
		return assets;
	}

	/// <summary>A runner: the controller with its animation, gadgets, chaser and camera point.</summary>
	static LagosePlayerController Player(string name, Vector3 position, bool active = true)
	{
		GameObject go = Obj(name, null, active);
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
			("poweruptimer", new PowerupTimer { JetpackTime = 300, HoverboarTime = 300, MagnetTime = 300, ShoesTime = 300, airgroundtimer = 100 }));
		Add<LagosePlayerAnimation>(go, ("animationdb", db));
		GameObject sphere = Obj("SphereTrigger", go.transform);
		Add<SphereCollider>(sphere, ("radius", 0.5f), ("isTrigger", true));
		sphere.AddComponent<SphereTrigger>();
		GameObject magnet = Obj("MagnetArea", go.transform);
		Box(magnet, new Vector3(8, 4, 12), true, new Vector3(0, 0, 4));
		magnet.AddComponent<PowerupManagement>();
		GameObject enabler = Obj("ObstacleEnabler", go.transform);
		Box(enabler, new Vector3(10, 6, 4), true, new Vector3(0, 0, 60));
		enabler.AddComponent<ObstacleEnable>();
		Wire(Add<LagosePlayerGadgets>(go, ("blinkingObjects", new List<GameObject> { body })));
		return controller;
	}

	/// <summary>The generator, its segment prefabs, and the start segment in the scene.</summary>
	static DummyTrackGenerator Track()
	{
		var prefabs = Enumerable.Range(0, TrackCount).Select(i => Engine.Prefab(Segment("Track" + i))).ToList();
		GameObject start = Segment("Track0");
		start.transform.position = StartTrackPosition;
		return Add<DummyTrackGenerator>(Obj("TrackGenerator"), ("trackprefabs", prefabs), ("startTrack", start),
			("MAX_TRACKER", 30f), ("MAX_z", SegmentLength));
	}

	static GameObject Segment(string name)
	{
		GameObject track = Obj(name);
		GameObject road = Obj("Road", new Vector3(6.655f, -0.5f, SegmentLength / 2), track.transform);
		Box(road, new Vector3(12, 1, SegmentLength), false);
		return track;
	}
}
