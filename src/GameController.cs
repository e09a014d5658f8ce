/*
 * Runs each frame of a lane-running game once a character is chosen. Start wires
 * ChoosePlayerAction to the chooseplayer delegate; that handler loads the saved profile, binds the
 * chosen character's objects and builds a new TrackGenerator and PlayerController. Update then
 * runs only while both exist and the character is alive. It calls, in order, the tutorial check,
 * movement, coin pickup, score, track and camera steps, and finally cleanup of disabled obstacles
 * and coins. State is shared with ObstacleCoinPowerupController through its coin, power-up and
 * destroy-script lists and the profile it updates on pickup. A death flag leads to saving the
 * profile and a delayed lose window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameController : Base
{
    /// <summary>
    /// When set, Start hides the child named Character02 under Player.
    /// </summary>
    public bool isFakeTest = false;

    public Sprite magnetImage, superShoesImage, jetPackImage, hoverboardImage;

    public List<GameObject> gametracks;



    /// <summary>
    /// Null until a character is chosen; Update does nothing while this or playercontroller is
    /// null.
    /// </summary>
    public TrackGenerator _trackgenerator;


    public float forwardspeed;


#region (    PLAYER, AIR COINS, CAMERA, CHARACTER ANIMATIONS CLIP, POWERUP RELATED EFFECT OBJECTS, CHARACTER CUSTOMIZATION OBJECTS) 
    public GameObject Player;

    public PlayerController playercontroller;

    public ObstacleCoinPowerupController obscoinpowerupscript;

    /// <summary>
    /// Pickup radius: it is the search range for the closest coin outside magnet modes and the
    /// distance at which PlayerPointSystem collects a coin.
    /// </summary>
    public float player_coin_distance;

    /// <summary>
    /// Score and coin totals for the current run; rebuilt in ChoosePlayerAction from the saved
    /// profile and saved again on death.
    /// </summary>
    public PlayerProfile profile;

    /// <summary>
    /// Set in OnEnable; this class's own methods and other code reach the active controller through
    /// it.
    /// </summary>
    public static GameController instance;

    /// <summary>
    /// Follows the player's x and z in CameraOperation while keeping its own height.
    /// </summary>
    public GameObject _camera_object;

    public PlayerAnimationClip playeranimationclips;
    public PoliceAnimationClip policeanimationclips;
    public GameObject jetpackeffect;
    public GameObject coin_effect;
    public GameObject shoeseffect;
    public GameObject boosteffect;
    public GameObject screenblinkeffect;

    //Customization
    public GameObject r_shoe;
    public GameObject l_shoe;
    public GameObject skate;
    public GameObject jetpack;
    public GameObject magnet;
    public GameObject sunglass;
#endregion

    [SerializeField] private GameObject scalerobject;

    [SerializeField] private GameObject fogobject;

    [SerializeField] private Text logtext;

    public GameObject logObject;

    /// <summary>
    /// Captured in Start from the initial Player and reused to place each newly chosen character.
    /// </summary>
    public Vector3 playerstartposition;

    /// <summary>
    /// Where the chosen character stands when the run begins; the fog keeps its x and y, and it is
    /// the first entry in the tutorial coin x positions.
    /// </summary>
    private Vector3 start_position;

    /// <summary>
    /// Starts as a no-op, so invoking it does nothing until Start adds ChoosePlayerAction.
    /// </summary>
    public System.Action<PlayerProps> chooseplayer = (a) => { };

    public GameObject starttrack;

    // BADTest //

    public GameObject police;
    public GameObject badagrytest;

    public Transform mysterybox;

    /// <summary>
    /// Incremented elsewhere; when Update sees it at exactly 3, the character dies and the counter
    /// goes back to 0.
    /// </summary>
    public int side_collider_count = 0;

    public Image waterFillImage;
    public Image powerUpImage;

    [SerializeField] private GameObject coinprefab;


    /// TUTORIAL OPERATIONS ///
    float _temp_x;
    /// <summary>
    /// Candidate x values for tutorial coins, built once on the first AirCoinDraw call.
    /// </summary>
    List<float> xpositions;
    /// <summary>
    /// coin_time accumulates seconds; once it passes draw_coin_time, a new coin x is picked and it
    /// restarts at 0.
    /// </summary>
    [SerializeField] private float draw_coin_time, coin_time;

    public GameObject van;

    public GameObject spherecolliderObject;

    /// <summary>
    /// Starts as a no-op; Start adds AirCoinDraw to it.
    /// </summary>
    public System.Action aircoin_draw = () => { };

    /// <summary>
    /// Tutorial coins in spawn order, oldest first; each one is also added to
    /// obscoinpowerupscript.coins so PlayerPointSystem can collect it.
    /// </summary>
    public List<GameObject> air_coins = new List<GameObject>();


    /// <summary>
    /// GameProp of closestObstacle, refreshed late in Update, so TutorialOperation reads the value
    /// from the previous frame.
    /// </summary>
    GameProp closestobstacleprop = null;


    /// <summary>
    /// The swipe the tutorial is waiting for; NONE means nothing is pending.
    /// </summary>
    public TARGETSWIPEMODE targetswipemode = TARGETSWIPEMODE.NONE;

    /// <summary>
    /// False while the tutorial has stopped the player and is waiting for a swipe.
    /// </summary>
    public bool isGamePlayMode = true;

    float tuttime = 0f;

    public Transform closestObstacle;

    public Transform closestpowerup;

    private Vector3 characterposition;

    float _clamp_value = 0f;

    public float LEFT_VALUE_LIMIT, RIGHT_VALUE_LIMIT;

    public PlayerCamera playercamera;

    public Transform closestCoin;

    public float coinRange;

    public int fixed_frame = 100;

    bool isshow = true;

    // Use this for initialization
    protected override void Start()
    {
        // Keeps the screen from dimming or sleeping during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        playerstartposition = Player.gameObject.transform.position;
        // Each handler is added once here, so every invocation of chooseplayer or aircoin_draw
        // runs it once.
        chooseplayer += ChoosePlayerAction;
        aircoin_draw += AirCoinDraw;
        // Cleared so Update stays idle until ChoosePlayerAction builds a new controller.
        playercontroller = null;
        Singleton<GameControllerStatic>.Instance.currentPlayerMode = UIMOVEMODE.NONE;



        if (isFakeTest)
        {
            Player.transform.FindChild("Character02").gameObject.SetActive(false);
        }

    }

    public void waterEffect()
    {
        // The fill is the state timer divided by 15; for example, a timer of 7.5 gives a
        // half-filled image.
        instance.waterFillImage.fillAmount = playercontroller._state_timer / 15;
    }

    /// <summary>
    /// DISPLAY THE COINS IN TUTORIAL PART
    /// </summary>
    void AirCoinDraw()
    {
        // Maintains a tutorial coin trail. Up to 10 coins are kept, each placed 5 units further on
        // z than the last. Their x is picked every draw_coin_time seconds from xpositions. The
        // oldest coin is dropped once the player is more than 10 units past it.
        coin_time += Time.deltaTime;
        // Built lazily on the first call, after playercontroller exists, because it reads
        // _targetPoint.
        if (xpositions == null)
        {
            xpositions = new List<float>
            {
                start_position.x,
                playercontroller._targetPoint.x,
                playercontroller._targetPoint.z
            };
        }
        if (xpositions != null && coin_time > draw_coin_time)
        {
            coin_time = 0f;
            // With int bounds, Random.Range excludes the maximum, so the index is 0, 1 or 2.
            _temp_x = xpositions[UnityEngine.Random.Range(0, xpositions.Count)];
        }
        // An empty trail is seeded with one coin at the player's position, so later coins have a z
        // to chain from.
        if (air_coins.Count == 0)
        {
            GameObject coindraw = (GameObject)Instantiate(coinprefab, Player.transform.position, Quaternion.identity);

            obscoinpowerupscript.coins.Add(coindraw.transform);

            air_coins.Add(coindraw);
        }


        // Adds at most one coin per call, so the trail grows by one per frame until it holds 10; a
        // destroyed last coin stops growth.
        if (air_coins.Count < 10 && air_coins.Count > 0 && air_coins[air_coins.Count - 1] != null)
        {
            GameObject coindraw = (GameObject)Instantiate(coinprefab, new Vector3(_temp_x, Player.transform.position.y, air_coins[air_coins.Count - 1].transform.position.z + 5f), Quaternion.identity);

            if (coindraw != null)
            {
                air_coins.Add(coindraw);
                obscoinpowerupscript.coins.Add(coindraw.transform);
            }
        }

        if (air_coins.Count > 0 && air_coins[0] != null)
        {
            // For example, with the player at z 25 and the oldest coin at z 14, the gap is 11,
            // which is over 10, so that coin is destroyed and removed from the front.
            if ((Player.transform.position.z - air_coins[0].transform.position.z) > 10)
            {
                Destroy(air_coins[0].gameObject);

                air_coins.RemoveAt(0);
            }
        }
        else 
        {
            air_coins.RemoveAt(0);
        }
    }

    IEnumerator ActivateTutorialMode()
    {
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// When a GameProp obstacle lies just ahead, this sets player speed to 0 and records which
    /// swipe the obstacle's type needs. While play is stopped, the matching SwipeControl zone
    /// restores speed 10 and resumes play.
    /// </summary>
    void TutorialOperation()
    {
        // The resume check runs before the stop check below, and only the pending direction is
        // compared against SwipeControl.zone.
        if (isGamePlayMode == false)
        {
            if (targetswipemode == TARGETSWIPEMODE.UP)
            {
                if (SwipeControl.zone == SWIPEZONE.UP)
                {
                    targetswipemode = TARGETSWIPEMODE.NONE;
                    isGamePlayMode = true;
                    playercontroller.speed = 10f;
                    tuttime = 0f;

                    StartCoroutine(ActivateTutorialMode());
                }
            }
            if (targetswipemode == TARGETSWIPEMODE.DOWN)
            {
                if (SwipeControl.zone == SWIPEZONE.DOWN)
                {
                    targetswipemode = TARGETSWIPEMODE.NONE;
                    isGamePlayMode = true;
                    playercontroller.speed = 10f;
                    tuttime = 0f;

                    StartCoroutine(ActivateTutorialMode());
                }
            }

            if (targetswipemode == TARGETSWIPEMODE.RIGHT)
            {
                if (SwipeControl.zone == SWIPEZONE.RIGHT)
                {
                    targetswipemode = TARGETSWIPEMODE.NONE;
                    isGamePlayMode = true;
                    playercontroller.speed = 10f;
                    tuttime = 0f;

                    StartCoroutine(ActivateTutorialMode());
                }
            }

            if (targetswipemode == TARGETSWIPEMODE.LEFT)
            {
                if (SwipeControl.zone == SWIPEZONE.LEFT)
                {
                    targetswipemode = TARGETSWIPEMODE.NONE;
                    isGamePlayMode = true;
                    playercontroller.speed = 10f;
                    tuttime = 0f;

                    StartCoroutine(ActivateTutorialMode());
                }
            }
        }

        // Only obstacles still ahead of the player count, once one and its prop are known. The
        // player must be within half a unit on x and within 4 units overall.
        if (closestObstacle != null && closestobstacleprop != null && (closestObstacle.position.z - playercontroller.player_controller.transform.position.z) > 0f)
        {

            if ((Mathf.Abs(closestObstacle.position.x - playercontroller.player_controller.transform.position.x) < 0.5f) && (Vector3.Distance(closestObstacle.position , playercontroller.player_controller.transform.position) < 4f))
            {

                // Only a running player is stopped; while a swipe is already pending, this block
                // leaves it unchanged.
                if (isGamePlayMode == true)
                {
                    playercontroller.speed = 0f;
               
                    if (closestobstacleprop.obstacle_type == OBSTACLE_TYPE.RIGHT)
                    {
                        targetswipemode = TARGETSWIPEMODE.RIGHT;
                        isGamePlayMode = false;
                    }
                    if (closestobstacleprop.obstacle_type == OBSTACLE_TYPE.LEFT)
                    {
                        targetswipemode = TARGETSWIPEMODE.LEFT;
                        isGamePlayMode = false;
                    }
                    if (closestobstacleprop.obstacle_type == OBSTACLE_TYPE.JUMP)
                    {
                        targetswipemode = TARGETSWIPEMODE.UP;
                        isGamePlayMode = false;
                    }
                    // DOWN_JUMP and DOWN obstacles both wait for a down swipe.
                    if (closestobstacleprop.obstacle_type == OBSTACLE_TYPE.DOWN_JUMP)
                    {
                        targetswipemode = TARGETSWIPEMODE.DOWN;
                        isGamePlayMode = false;
                    }
                    if (closestobstacleprop.obstacle_type == OBSTACLE_TYPE.DOWN)
                    {
                        targetswipemode = TARGETSWIPEMODE.DOWN;
                        isGamePlayMode = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Destroys every tutorial coin that still exists and empties the list; entries already
    /// destroyed are skipped.
    /// </summary>
    public void ClearAirCoins()
    {
        if (air_coins.Count > 0)
        {
            for (int i = 0; i < air_coins.Count; i++)
            {
                if (air_coins[i] != null)
                {
                    Destroy(air_coins[i].gameObject);
                }
            }
            air_coins.Clear();
        }
    }

    /// <summary>
    /// Handler for chooseplayer. When GameControllerStatic marks a selection, it rebuilds the run
    /// around the given character; otherwise it only hides the gameplay and pause UI.
    /// </summary>
    private void ChoosePlayerAction(PlayerProps obj)
     {
        // Old tracks are cleared through the current generator before a new one replaces it.
        instance._trackgenerator.ClearAllTracks();
        // Nulling this first keeps Update idle while the new run is assembled, and keeps it idle
        // if no selection was made.
        playercontroller = null;

        if (Singleton<GameControllerStatic>.Instance.isselected == true)
        {
            // The saved coins, keys, skateboard count and score are added onto a new profile's
            // starting values.
            profile = new PlayerProfile();

            PlayerProfile savedProfile = new PlayerProfile();
            savedProfile = savedProfile.LoadPlayerProfile();

            profile.coins += savedProfile.coins;
            profile.playerKeys += savedProfile.playerKeys;
            profile.skateboard += savedProfile.skateboard;
            profile.playerscore += savedProfile.playerscore;

            // The chosen character replaces Player, so every later position check and the camera
            // use it.
            Player = obj.gameObject;

            Player.transform.position = playerstartposition;

            playeranimationclips = obj.playeranimationclips;
            police = obj.PoliceCharacter;
            policeanimationclips = obj.policeAnimationClips;

            l_shoe = obj.LeftShoe;
            r_shoe = obj.RightShoe;
            skate = obj.Skate;
            jetpack = obj.JetPack;
            magnet = obj.Magnet;
            sunglass = obj.SunGlass;
            coin_effect = obj.CoinEffect;
            jetpackeffect = obj.JetPackEffect;

            // Track generation restarts at zero from starttrack for each chosen character.
            _trackgenerator = new TrackGenerator(0, gametracks, Vector3.zero, starttrack);

            playercontroller = new PlayerController(Player, playeranimationclips, police, policeanimationclips);

            playercontroller.l_shoe = l_shoe;
            playercontroller.r_shoe = r_shoe;
            playercontroller.skate = skate;
            playercontroller.jetpack = jetpack;
            playercontroller.magnet = magnet;
            playercontroller.sunglass = sunglass;

            // All six accessory objects start hidden at the start of a run.
            playercontroller.l_shoe.SetActive(false);
            playercontroller.r_shoe.SetActive(false);
            playercontroller.skate.SetActive(false);
            playercontroller.jetpack.SetActive(false);
            playercontroller.magnet.SetActive(false);
            playercontroller.sunglass.SetActive(false);
            playercontroller.coin_effect = coin_effect;
            playercontroller.isCharacterDeath = false;
            // Taken from this same GameObject; Update, AirCoinDraw and the cleanup methods all
            // work through it.
            obscoinpowerupscript = GetComponent<ObstacleCoinPowerupController>();
            obscoinpowerupscript.ClearAllGameObjects();

            // Read after the move above, so it equals playerstartposition.
            start_position = Player.transform.position;

            scalerobject = obj.scalerObject;

            buttonScript.instance.loadingdata.SetActive(false);
        }
        else
        {
            buttonScript.instance.game_play_UI.SetActive(false);
            buttonScript.instance.pausepage.SetActive(false);
        }

    }

    void FixedUpdate()
    {
    }

    protected override void OnEnable()
    {
        // Registers this object as the shared instance.
        instance = this;
    }

    protected override void OnDisable()
    {
        instance = this;
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// Per-frame driver. Nothing runs until ChoosePlayerAction has set playercontroller and
    /// _trackgenerator, and only while the character is alive.
    /// </summary>
    void Update()
    {
        if (playercontroller != null)
        {
            if (_trackgenerator != null)
            {
                if (playercontroller.isCharacterDeath == false)
                {
                    // Called before MoveCharacterController, so any speed it sets is already in
                    // place for this frame's move.
                    TutorialOperation();

                    playercontroller.MoveCharacterController();

                    // While paused, movement still runs, but scoring, pickups, tracks, camera and
                    // cleanup are skipped.
                    if (playercontroller.isPauseMode == false)
                    {
                        obscoinpowerupscript.ObstacleControllerUpdate();
                        PlayerPointSystem();
                        PlayerDistanceCalculation();
                        MoveTrucksWhenClose();
                        RotatePowerupEffects();
                        CameraOperation();

                        _trackgenerator.TrackUpdateOperation(Player);

                        // closestObstacle is assigned elsewhere. Each frame its GameProp is cached
                        // for TutorialOperation. It also gets an ObstacleDestroyObject once,
                        // registered for DestroyObstaclesAndProps.
                        if (closestObstacle != null)
                        {
                            closestobstacleprop = closestObstacle.gameObject.GetComponent<GameProp>();

                            if (closestObstacle.GetComponent<ObstacleDestroyObject>() == null)
                            {
                                closestObstacle.gameObject.AddComponent<ObstacleDestroyObject>();
                                obscoinpowerupscript.obstacledestroyscripts.Add(closestObstacle.gameObject.GetComponent<ObstacleDestroyObject>());
                            }

                            // In AIRTOGROUND or FLY mode the effect mesh is left as it is; in any
                            // other mode, an active effect mesh is hidden while an obstacle is
                            // tracked.
                            if (playercontroller.player_mode == PLAYERMOVEMODE.AIRTOGROUND || playercontroller.player_mode == PLAYERMOVEMODE.FLY)
                            {

                            }
                            else if (playercontroller.effectmesh.gameObject.activeSelf)
                            {
                                playercontroller.effectmesh.gameObject.SetActive(false);
                            }
                            playercontroller.ObstacleOperations(closestobstacleprop);
                        }
                        // The nearest power-up gets the same one-time destroy script and is passed
                        // to PowerupOperations every frame.
                        closestpowerup = RunnerGame.Utils.getClosestObject(Player.transform, obscoinpowerupscript.powerups);

                        if (closestpowerup != null)
                        {
                            if (closestpowerup.GetComponent<ObstacleDestroyObject>() == null)
                            {
                                closestpowerup.gameObject.AddComponent<ObstacleDestroyObject>();
                                obscoinpowerupscript.obstacledestroyscripts.Add(closestpowerup.gameObject.GetComponent<ObstacleDestroyObject>());
                            }

                            playercontroller.PowerupOperations(closestpowerup.gameObject.GetComponent<GameProp>());
                        }
                        // Three counted side collisions end the run; the counter resets so the
                        // next run starts from 0.
                        if (instance.side_collider_count == 3)
                        {
                            playercontroller.isCharacterDeath = true;
                            instance.side_collider_count = 0;
                        }

                        // Cleanup runs after the checks above, so this frame's closest objects are
                        // handled before disabled ones are removed.
                        DestroyObstaclesAndProps();

                        DestroyCoinsbyInactive();
                        DisplayUIDataOperation();
                    }

                    // Death can be set this frame by the side-collider check or the calls above;
                    // it then sets AutoStartGame and plays the death animation, and later frames
                    // skip this whole path.
                    if (playercontroller.isCharacterDeath == true)
                    {
                        Singleton<GameControllerStatic>.Instance.AutoStartGame = true;
                        playercontroller.playeranimationmode = PLAYERANIMATIONS.DEATH_ANIMATION;

                        playercontroller.playeranimationcontroller.PlayerAnimationUpdate();
                    }

                    // The fog stays 10.5 units ahead of the player on z while keeping the start x
                    // and y.
                    fogobject.transform.position = new Vector3(start_position.x, start_position.y, playercontroller.player_controller.transform.position.z + 10.5f);
                    logtext.text = string.Empty;
                }
            }
        }

        GC.SuppressFinalize(this);
    }

    void CalledZone()
    {
        isshow = true;
    }

    //Destroy Behind and inactive coins 
    void DestroyCoinsbyInactive()
    {
        // A disabled coin gets DestroyBehindCoin and is removed, and a destroyed entry is just
        // removed. The i-- after RemoveAt revisits the shifted index; for example, removing index
        // 2 of 5 moves the old index 3 down to 2, which the loop checks next.
        for (int i = 0; i < obscoinpowerupscript.coindestroyscripts.Count; i++)
        {
            if (obscoinpowerupscript.coindestroyscripts[i] != null)
            {
                if (obscoinpowerupscript.coindestroyscripts[i].gameObject.activeSelf == false)
                {
                    obscoinpowerupscript.coindestroyscripts[i].DestroyBehindCoin();
                    obscoinpowerupscript.coindestroyscripts.RemoveAt(i--);
                }
            }
            else
            {
                obscoinpowerupscript.coindestroyscripts.RemoveAt(i--);
            }
        }
    }

    void DestroyObstaclesAndProps()
    {
        // Same pass for obstacle and power-up scripts, calling RemovePowerup on disabled ones.
        for (int i = 0; i < obscoinpowerupscript.obstacledestroyscripts.Count; i++)
        {
            if (obscoinpowerupscript.obstacledestroyscripts[i] != null)
            {
                if (obscoinpowerupscript.obstacledestroyscripts[i].gameObject.activeSelf == false)
                {
                    obscoinpowerupscript.obstacledestroyscripts[i].RemovePowerup();
                    obscoinpowerupscript.obstacledestroyscripts.RemoveAt(i--);
                }
            }
            else
            {
                obscoinpowerupscript.obstacledestroyscripts.RemoveAt(i--);
            }
        }
    }

    void CameraOperation()
    {
        if ((playercontroller.IsKeyPressed == true) && (playercontroller.current_track_mode != PLAYERTRACKMODE.CENTER))
        {
            _clamp_value = 0f;
        }
        // The camera matches the player's x and sits 3.25 units further along z, at its own
        // unchanged height.
        _camera_object.transform.position = new Vector3(Player.transform.position.x, _camera_object.transform.position.y, Player.transform.position.z + 3.25f);
    }




    /// <summary>
    /// Adds a CoinDestroyObject to a coin once and registers it in coindestroyscripts for
    /// DestroyCoinsbyInactive; null input returns at once.
    /// </summary>
    void ClosetCoinAddDestructionScript(GameObject coinobject)
    {
        if (coinobject == null)
        {
            return;
        }

        if (coinobject != null)
        {
            if (coinobject.gameObject.GetComponent<CoinDestroyObject>() == null)
            {
                coinobject.gameObject.AddComponent<CoinDestroyObject>();
                obscoinpowerupscript.coindestroyscripts.Add(coinobject.GetComponent<CoinDestroyObject>());
            }
        }
    }

    /// <summary>
    /// Picks the closest coin in range, using the magnet range in MAGNET and SNEAKERPEAK modes. In
    /// those modes it pulls the coin toward the player. The coin is collected once it is within
    /// player_coin_distance.
    /// </summary>
    void PlayerPointSystem()
    {
        if (playercontroller.player_mode != PLAYERMOVEMODE.MAGNET)
            closestCoin = RunnerGame.Utils.getClosestObjectWithRange(Player.gameObject.transform, obscoinpowerupscript.coins, player_coin_distance);

        if (playercontroller.player_mode == PLAYERMOVEMODE.MAGNET)
        {
            closestCoin = RunnerGame.Utils.getClosestObjectWithRange(Player.gameObject.transform, obscoinpowerupscript.coins, playercontroller.magnet_coin_distance);
        }

        // SNEAKERPEAK uses the magnet range but only pulls coins less than 1 unit away on z, at
        // twice the MAGNET lerp rate.
        if (playercontroller.player_mode == PLAYERMOVEMODE.SNEAKERPEAK)
        {

            closestCoin = RunnerGame.Utils.getClosestObjectWithRange(Player.gameObject.transform, obscoinpowerupscript.coins, playercontroller.magnet_coin_distance);

            if (closestCoin != null)
            {
                float distance = Mathf.Abs(closestCoin.transform.position.z - Player.gameObject.transform.position.z);
                if (distance < 1f)
                {
                    closestCoin.transform.position = Vector3.Lerp(closestCoin.transform.position, playercontroller.player_controller.transform.position, Time.deltaTime * playercontroller.player_controller.velocity.magnitude * 2f);
                }
            }

        }

        //********************** PLAYER PROFILE COINS UPDATES ************************
        obscoinpowerupscript.gameplayerprofile = profile;
        //******************************************************************************

        if (playercontroller.player_mode == PLAYERMOVEMODE.MAGNET)
        {
            if (closestCoin != null)
            {
                if (closestCoin != null)
                {
                    // The lerp factor is deltaTime times the player's speed; for example, 0.02 s
                    // at speed 10 moves the coin 20% of the remaining way this frame.
                    closestCoin.transform.position = Vector3.Lerp(closestCoin.transform.position, playercontroller.player_controller.transform.position, Time.deltaTime * playercontroller.player_controller.velocity.magnitude);
                }
            }
        }


        // Any coin within 10 units gets a destroy script, so DestroyCoinsbyInactive tracks it.
        Transform rangeclosest = RunnerGame.Utils.getClosestObjectWithRange(Player.gameObject.transform, obscoinpowerupscript.coins, 10f);

        if (rangeclosest != null)
        {
            ClosetCoinAddDestructionScript(rangeclosest.gameObject);
        }

        // On collection, Remove is called on the coin, the coin effect is scaled to 15, coin_timer
        // is reset and isAnimateCoin is set. Then profile takes back whatever gameplayerprofile
        // holds after Remove.
        if (closestCoin != null && Vector3.Distance(closestCoin.transform.position, playercontroller.player_controller.transform.position) <= player_coin_distance)
        {
            obscoinpowerupscript.Remove(closestCoin.gameObject);
            coin_effect.transform.localScale = Vector3.one * 15;
            playercontroller.coin_timer = 0;
            playercontroller.isAnimateCoin = true;

            profile = obscoinpowerupscript.gameplayerprofile;
        }
    }

    void RotatePowerupEffects()
    {
    }

    /// <summary>
    /// Only prunes destroyed entries from obstaclepropscripts, with i-- so no entry is skipped.
    /// </summary>
    void MoveTrucksWhenClose()
    {
        if (obscoinpowerupscript.obstaclepropscripts.Count > 0)
        {
            for (int i = 0; i < obscoinpowerupscript.obstaclepropscripts.Count; i++)
            {
                if (obscoinpowerupscript.obstaclepropscripts[i] == null)
                {
                    obscoinpowerupscript.obstaclepropscripts.RemoveAt(i--);
                }
            }
        }
    }


    void PlayerDistanceCalculation()
    {
        // Score is 0.55 per counted frame, rounded up; framecount is incremented after use. For
        // example, 3 gives Ceil(1.65) = 2 and 10 gives Ceil(5.5) = 6.
        profile.playerscore = Mathf.Ceil(0.55f * playercontroller.framecount++);
    }

    /// <summary>
    /// Pushes coins and score to the HUD text.
    /// </summary>
    void DisplayUIDataOperation()
    {
        buttonScript.instance.displaycoin.text = profile.coins.ToString();
        buttonScript.instance.displaydistance.text = profile.playerscore.ToString();

        // Reached only on the frame death is detected, since Update skips this path afterwards.
        // The profile is therefore saved and the coroutine started at most once per death.
        if (playercontroller.isCharacterDeath == true)
        {
            profile.SavePlayerProfile();

            playercontroller.playeranimationcontroller.StopAllAnimation();
            playercontroller.playeranimationcontroller.PlayDeathAnimation();
            StartCoroutine(WaitAndLoadDeathWindow());
       }
    }

    IEnumerator WaitAndLoadDeathWindow()
    {
        // Waits two seconds after death before filling the lose window's score and coin text and
        // opening it.
        yield return new WaitForSeconds(2);

        buttonScript.instance.scoretext.text = profile.ScoreCalculation.ToString();
        buttonScript.instance.cointext.text = profile.coins.ToString();

        buttonScript.instance.ActivateLooseWindow();
    }

    public void StopFullScreenEffect()
    {
        // The coroutine is started by name, so this string must match StopBlingEffect; the blink
        // effect object is hidden two seconds later.
        StartCoroutine("StopBlingEffect");
        MyDebug.Log("Stop Routine ");
    }

    IEnumerator StopBlingEffect()
    {
        yield return new WaitForSeconds(2f);
        screenblinkeffect.SetActive(false);
        MyDebug.Log("Stop Effect ");
    }
}
