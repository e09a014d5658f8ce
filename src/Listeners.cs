/*
 * Acts as the hub for the run: it holds static delegates for obstacle, swipe, coin and powerup
 * events, a static instance, and playablleclasses, a registry of components that GetTagetClass
 * looks up by exact runtime type. Awake sets the instance, subscribes the swipe and coin handlers,
 * and loads the profile. Start adds the current controller's gadgets, animation and sphere trigger
 * to the registry and wires character switching. Swipes go to the current controller's switchlane,
 * LateUpdate advances the track timer while a run is active, and collected coins raise both the
 * saved total and the per-run count, which is saved when the app pauses.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TorlaVik;

[Serializable]
public class GamePlayLocalPoints
{
    public int localcoinamount;
    public int twox;
    public bool MysteryCollected;
    public int localscore;
}

public class Listeners : MonoBehaviour
{
    /// <summary>
    /// These static delegates start as empty lambdas, so invoking one with no subscriber does
    /// nothing. They are shared by every Listeners instance.
    /// </summary>
    public static Action<OBSTACLECOLLISIONMODE> obstacleaction = (OBSTACLECOLLISIONMODE a) => { };
    public static Action<SWIPEZONE> swipelisteners = (SWIPEZONE a) => { };
    public static Action CoinCollector = () =>
     {
     };
	public static Action<POWERUP> powerupevent = (POWERUP a) => { };

    //reference of game object player;
    public GameObject currentPlayer;
    public LagosePlayerController currentPlayerScript;
    public Action<LagosePlayerController> assignnewcharacter = (LagosePlayerController a) => { };
	public int powerupcomingcount;
    public List<GameObject> aircoins = new List<GameObject>();
    [SerializeField]
    LagosePlayerController playercontrollerdummy;
    [SerializeField]
    List<MonoBehaviour> playablleclasses;
    [SerializeField]
    SWIPEZONE swipeshow;
    [SerializeField]
    string[] removingtypes;
    public PlayerProfile profile;
    public static Listeners instance;
    [SerializeField]
    DummyTrackGenerator trackgenerator;

    public int fbpopupcounter { get; set; }

    void Awake()
    {
        // The most recently awakened Listeners becomes the instance.
        instance = this;
        swipelisteners += SwipeListener;
        CoinCollector += CoinCollectorOperation;
        profile = new PlayerProfile();
        // The first PlayerProfile only supplies an object to call LoadPlayerProfile on, and its
        // result replaces that object.
        profile = profile.LoadPlayerProfile();
    }

    /// <summary>
    /// The static events outlive a reload, so this object's handlers leave them with it.
    /// </summary>
    void OnDestroy()
    {
        swipelisteners -= SwipeListener;
        CoinCollector -= CoinCollectorOperation;
    }

	[ContextMenu("Delete All Level Completed ")]
	void ClearAllLevelCompleted()
	{
		PlayerPrefs.DeleteKey("AllLevelCompleted");
	}

    [ContextMenu("Is Fake Mystery Box")]
    void FakeMysteryBox()
    {
        EventSender.SendEvent<bool>(instance.currentPlayerScript.isMysteryBoxCollected, true);
    }

    void SwipeListener(SWIPEZONE obj)
    {
        swipeshow = obj;
        // The swipe goes to whichever controller playercontrollerdummy holds now, and
        // AssignPlayerModel replaces that controller.
        EventSender.SendEvent<SWIPEZONE>(playercontrollerdummy.switchlane, obj);
    }

	private void LateUpdate()
	{
		// The track timer runs only in modes other than NONE, PAUSE and DEATH.
		if (playercontrollerdummy.playmode != PLAYMODE.NONE && playercontrollerdummy.playmode != PLAYMODE.PAUSE && playercontrollerdummy.playmode != PLAYMODE.DEATH)
		{
			trackgenerator.TrackTimer();
		}
	}

	public void SetCurrentLevelNumber(int currentlevelnumber)
	{
		// Levels start at 1 and each covers five tracks: level 1 starts at track 0, and level 3
		// starts at 5 * 2 = 10.
		currentlevelnumber--;
		DummyTrackGenerator.instance.tracklowerlimit = 5 * currentlevelnumber;
		DummyTrackGenerator.instance.currenttrackindex = DummyTrackGenerator.instance.tracklowerlimit;
		Play();
		// Type.GetType with a name but no assembly searches only the calling assembly and the core
		// library.
		Type type = Type.GetType("TorlaVik.GamePlay");
		Displayer.Instance.Display(type);
		// GetTagetClass returns null for a type missing from the registry, and the SendEvent call
		// that follows would then throw.
		LagosePlayerAnimation animation = instance.GetTagetClass(Type.GetType("LagosePlayerAnimation")) as LagosePlayerAnimation;
		EventSender.SendEvent<LAGOSEANIMATIONS>(animation.lagosaniimationmode, LAGOSEANIMATIONS.RUN);
		LagosePlayerController playercontroller = instance.GetTagetClass(Type.GetType("LagosePlayerController")) as LagosePlayerController;
		EventSender.SendEvent<PLAYERMOVEMODE>(playercontroller.playermodeaction, PLAYERMOVEMODE.RUN);
		LagosePlayerGadgets gadgetsplayer = instance.GetTagetClass(Type.GetType("LagosePlayerGadgets")) as LagosePlayerGadgets;
		// Sending NONE hides every gadget prop at the start of the level.
		EventSender.SendEvent<LAGOSEGADGET>(gadgetsplayer.lagosegadget, LAGOSEGADGET.NONE);
	}

    void AssignPlayerModel(LagosePlayerController lagos)
    {
           // The replaced runner is turned off, and a runner chosen again stays on, so only the chosen
           // one runs.
           playercontrollerdummy.gameObject.SetActive(playercontrollerdummy == lagos);
           playercontrollerdummy = lagos;
           // Looping backward, so removing at i skips no element, and only once per element.
           for (int i = playablleclasses.Count - 1; i >= 0; i--)
           {
            for (int j = 0; j < removingtypes.Length; j++)
            {
                if (playablleclasses[i].GetType().ToString() == removingtypes[j])
                {
                    playablleclasses.RemoveAt(i);
                    break;
                }
            }
           }
           currentPlayer = lagos.transform.gameObject;
           currentPlayerScript = lagos;
           playablleclasses.Add(lagos.GetComponent<LagosePlayerController>());
           // playercontrollerdummy already holds lagos, so the new runner's components are the
           // ones added.
           AddExtraClassses();
    }

    /// <summary>
    /// Gadgets and animation must be on the controller's object, or lookups return null later; the
    /// sphere trigger sits under it.
    /// </summary>
    void AddExtraClassses()
    {
        if (playercontrollerdummy != null)
        {
           playablleclasses.Add(GameObjectsHelper.getComponent<LagosePlayerGadgets>(playercontrollerdummy.gameObject));
           playablleclasses.Add(GameObjectsHelper.getComponent<LagosePlayerAnimation>(playercontrollerdummy.gameObject));
           playablleclasses.Add(playercontrollerdummy.GetComponentInChildren<SphereTrigger>());
        }            
        else
        {
            MyDebug.Log("Null Reference playercontroller dummy "); 
        }
        
    }

    void Start()
    {
        fbpopupcounter = 0;
        // Only the starting controller's gadgets, animation and trigger are added here. The
        // controller itself must already be in the serialized list for Play's lookup to find it.
        AddExtraClassses();
        assignnewcharacter += AssignPlayerModel;
        // CoinCollectorOperation writes to gameplayui, so a coin collected before Start would find
        // it null.
        gameplayui = TargetsViewer.GetTargetViewer("TorlaVik.GamePlay") as TorlaVik.GamePlay;

        // This replaces the serialized trackgenerator with the registry entry, which LateUpdate
        // then uses.
        trackgenerator = GetTagetClass(Type.GetType("DummyTrackGenerator")) as DummyTrackGenerator;
    }
    int localcoin;

    //basic functional methods.
    public void Play()
    {
        // localcoin counts only this run, while profile.coins keeps the total across runs.
        localcoin = 0;
        LagosePlayerController playercontroller = GetTagetClass(Type.GetType("LagosePlayerController")) as LagosePlayerController;
        currentPlayer = playercontroller.transform.gameObject;
        currentPlayerScript = playercontroller;
        playercontroller.ResetControlMode();
        // The forward z component is set to 1, and x and y stay unchanged.
        playercontroller.direct_vec = new Vector3(playercontroller.direct_vec.x, playercontroller.direct_vec.y, 1.0f);
        playercontroller.playeranimation = GetTagetClass(Type.GetType("LagosePlayerAnimation")) as LagosePlayerAnimation;
        EventSender.SendEvent<LAGOSEANIMATIONS>(playercontroller.playeranimation.lagosaniimationmode, LAGOSEANIMATIONS.RUN);
    }

    TorlaVik.GamePlay gameplayui;
    void CoinCollectorOperation()
    {
        // With coins at 120 and localcoin at 4, this becomes 121 and 5, and the label shows "5".
        profile.coins += 1;
        localcoin += 1;
        LagosePlayerController playercontroller = GetTagetClass(Type.GetType("LagosePlayerController")) as LagosePlayerController;
        EventSender.SendEvent(playercontroller.playflashanimation);
        gameplayui.coin.text = "" + localcoin;
        EventSender.SendEvent(playercontroller.localpointaction);
    }

    //basic useful methods.
    public MonoBehaviour GetTagetClass(Type type)
    {
        // The match is by exact type, so a subclass does not match, the first entry found wins,
        // and null is returned when nothing matches.
        foreach (var playableclass in playablleclasses)
        {
            if (playableclass.GetType() == type)
            {
                return playableclass;
            }
        }
        return null;
    }

    public PowerupTimer poweruptimer;
    void OnApplicationPause(bool isPause)
    {
        // The profile is saved only when the app pauses, not when it resumes.
        if (isPause)
        {
            if (profile != null)
            {
                profile.SavePlayerProfile();
            }
        }
    }
}
