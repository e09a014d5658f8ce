/*
 * Runs a three-lane runner character on a CharacterController, with a chaser that follows it.
 * Swipes arrive through the switchlane delegate. They set swipezone, step the lane state and pick
 * a sideways direction in direct_vec, then fire animation, sound and chaser events. Each
 * FixedUpdate during play ramps speed, runs the movement routine for the current move mode, counts
 * down timed powerups and writes the distance score to the UI and the shared profile. Obstacle
 * hits come in through Listeners.obstacleaction; they push the player sideways, bring the chaser
 * closer and, after enough counted hits, schedule death. Start attaches all handlers, so a
 * delegate fired before Start reaches only its empty default body.
 */
using UnityEngine;
using System.Collections;
using System;
using TorlaVik;

public class LagosePlayerController : MonoBehaviour
{
		/// <summary>
		/// Holds the counters for one run: coins, score and the mystery-box flag. OnEnable and
		/// ResetControlMode replace it with a new object, so anything still holding the old object
		/// stops seeing updates.
		/// </summary>
		public GamePlayLocalPoints gameplaypoints = new GamePlayLocalPoints ();

		public GamePlay gameplayui;
		[SerializeField]
		PLAYERTRACKMODE current_track_mode;
		[SerializeField]
		PLAYERTRACKMODE previous_track_mode = PLAYERTRACKMODE.NONE;
		[SerializeField]
		SWIPEZONE swipezone;
		[SerializeField]
		float speed;
		[SerializeField]
		Vector3
				_targetPoint = new Vector3 (0.65f, 1f, 4.86f);
		[SerializeField]
		float jumpSpeed = 15.2f ;
		[SerializeField]
		float superjump = 5f ;
		/// <summary>
		/// Removed from moveDirection.y scaled by the frame time on every running step, so a jump
		/// at 15.2 loses 20.8 units/s of upward speed for each second in the air.
		/// </summary>
		[SerializeField]
		float gravity = 20.8f ;
		[SerializeField]
		CharacterController
				playercontroller;
		[SerializeField]
		bool
				is_activate;
		[SerializeField]
		bool
				show_move;
		[SerializeField]
		Animation
				effectanimation;
		[SerializeField]
		Animation
				flashanimation;
		Vector3
				last_position = Vector3.zero;
		Vector3
				startPosition = Vector3.zero;
		[SerializeField]
		bool lockswitch;
		[SerializeField]
		PLAYERMOVEMODE
				playerrunmode;
		[SerializeField]
		PowerupTimer
				poweruptimer;
		[SerializeField]
		GameObject
				playerTrack;

		[SerializeField]Tutorial tutorial;
		public LagosePlayerAnimation
				playeranimation;
		/// <summary>
		/// Each delegate starts as an empty body, so invoking it is harmless even when no handler
		/// is attached yet.
		/// </summary>
		public System.Action<SWIPEZONE> switchlane = delegate(SWIPEZONE a) {
				return;
		};
		public System.Action<PLAYERMOVEMODE> playermodeaction =delegate(PLAYERMOVEMODE a) {
			return;
		};
		public System.Action<Vector3> playerdirectvectentry =delegate(Vector3 a) {
			return;
		};
		public System.Action playflashanimation = delegate {
				return;
		};
		public System.Action<bool> isMysteryBoxCollected = delegate(bool a) {
				return;
		};
		public System.Action localpointaction = delegate() {
				return;
		};

		/// <summary>
		/// Movement, speed ramping and scoring run only while this is PLAY. OnApplicationPause
		/// switches it between PLAY and PAUSE, and the DEATH move mode sets it to DEATH.
		/// </summary>
		public PLAYMODE playmode;
		/// <summary>
		/// The x is -1 for left, 1 for right and 0 for straight on, and the z drives forward
		/// motion. It is built by getFinalPointbyMode and its x is zeroed once a lane is reached.
		/// </summary>
		public Vector3 direct_vec;
		public Vector3 moveDirection;
		int playerdistance;
		bool isplay;

		/*police code start*/
		[SerializeField]PoliceCharacterAnimation policecharacteranimation;
		[SerializeField]int ObstacleHitAmount;
		/// <summary>
		/// Target local z for the chaser: -10 after an obstacle hit and -5 after death.
		/// temppolicedistance holds the target currently being approached.
		/// </summary>
		float policeclosestDistance = -10f;
		float policeattackdistance = -5f;
		float temppolicedistance;
		/// <summary>
		/// Scales the sideways part of the direction, so at 0.5 a lane change moves at half the
		/// forward speed.
		/// </summary>
		public float xshiftspeed = 0.5f;
		bool isOneFrame;
		float heighty;
		/*police code end*/
		float localTimer;
		float blinktimer;

		/// <summary>
		/// Runs before Start and needs a PoliceCharacterAnimation on the same GameObject, since it
		/// is read at once. The chaser stays hidden until a hit or ResetControlMode shows it.
		/// </summary>
		void OnEnable ()
		{
				gameplaypoints = new GamePlayLocalPoints ();
				gameplaypoints.MysteryCollected = false;
				policecharacteranimation = GetComponent<PoliceCharacterAnimation> ();
				ObstacleHitAmount = 0;
				policecharacteranimation.policecharacter.SetActive (false);
		}

		/// <summary>
		/// Start attaches this to localpointaction, so each invocation adds exactly one coin to the
		/// current run's points.
		/// </summary>
		void LocalPointAction ()
		{
				if (gameplaypoints != null) {
						gameplaypoints.localcoinamount++;
				}
		}

		public PLAYERMOVEMODE PlayerMoveMode {
				get { return playerrunmode; }
		}

		public Vector3 StartPosition {
				get { return startPosition; }
		}

		public Vector3 TargetPosition {
				get { return _targetPoint; }
		}

		/// <summary>
		/// Reports the controller's real velocity magnitude, not the speed field, so it includes
		/// jump and gravity motion.
		/// </summary>
		public float PlayerSpeed {
				get { return playercontroller.velocity.magnitude; }
		}

		/// <summary>
		/// Setting the move mode to NONE stops the speed ramp, and PlayerStateOperation has no case
		/// for NONE, so the player stays still until another mode is set. The local playeranimation
		/// variable hides the field of the same name.
		/// </summary>
		public void ResetPositionWithAnimation ()
		{
				transform.position = startPosition;
				DummyTrackGenerator dummytracker = Listeners.instance.GetTagetClass (typeof(DummyTrackGenerator)) as DummyTrackGenerator;
				EventSender.SendEvent (dummytracker.setStart);
				playerrunmode = PLAYERMOVEMODE.NONE;
				LagosePlayerAnimation playeranimation = Listeners.instance.GetTagetClass (typeof(LagosePlayerAnimation)) as LagosePlayerAnimation;
				EventSender.SendEvent (playeranimation.lagosaniimationmode,LAGOSEANIMATIONS.RUN);
		}
		/// <summary>
		/// The spawn position captured here is the centre-lane reference for all lane snapping and
		/// the origin for distance scoring.
		/// </summary>
		void Start ()
		{
				startPosition = transform.position;
				playercontroller = gameObject.GetComponent<CharacterController> ();
				switchlane += SwitchLaneOperation;
				Listeners.obstacleaction += ObstacleCallAction;
				playflashanimation += PlayFlashAnimation;
				gameplayui = TargetsViewer.GetTargetViewer ("TorlaVik.GamePlay") as GamePlay;
				playermodeaction += PlayerSetModeAction;
				playerdirectvectentry += SetDirectVect;
				tutorial = Listeners.instance.GetTagetClass (typeof(Tutorial)) as Tutorial;
				isMysteryBoxCollected += IsMysteryBoxCollected;
				localpointaction += LocalPointAction;
		}

		/// <summary>
		/// Only the static obstacleaction needs detaching; the other delegates belong to this
		/// object and go away with it.
		/// </summary>
		void OnDestroy ()
		{
				Listeners.obstacleaction -= ObstacleCallAction;
		}

		void IsMysteryBoxCollected (bool obj)
		{
				gameplaypoints.MysteryCollected = obj;
		}

		public bool IsPlayerMysteryCollected {
				get { return gameplaypoints.MysteryCollected; }
		}



		void FillImage (float value)
		{
		}

		public void SetPolicePosition (Vector3 givenposition)
		{
			policecharacteranimation.policecharacter.transform.localPosition = givenposition;
		}

		void PlayerSetModeAction (PLAYERMOVEMODE obj)
		{
				playerrunmode = obj;
		}

		void PlayFlashAnimation ()
		{
				flashanimation.Play ();
		}
		
		/// <summary>
		/// Both cases read current_track_mode after the switchlane event has been sent. If the lane
		/// ends up at the wall side, the previous lane is forced to CENTER so IsMove keeps sliding
		/// the player, and the hit is counted. The death sound and the chaser run on every call,
		/// including collision modes neither case handles. A counted hit only adds to the total
		/// when the lane ends up at that side, and the fourth counted hit resets the count and
		/// starts the death delay.
		/// </summary>
		void ObstacleCallAction (OBSTACLECOLLISIONMODE obj)
		{
				LagoseSound lagosesound = Listeners.instance.GetTagetClass (typeof(LagoseSound)) as LagoseSound;
				switch (obj) {
				case OBSTACLECOLLISIONMODE.MOVELEFT:
						EventSender.SendEvent<SWIPEZONE> (switchlane, SWIPEZONE.LEFT);
						if (current_track_mode == PLAYERTRACKMODE.LEFT) {
								current_track_mode = PLAYERTRACKMODE.LEFT;
								previous_track_mode=PLAYERTRACKMODE.CENTER;
								ObstacleHitAmount++;
						}
						break;
				case OBSTACLECOLLISIONMODE.MOVERIGHT:
						EventSender.SendEvent<SWIPEZONE> (switchlane, SWIPEZONE.RIGHT);
						if (current_track_mode == PLAYERTRACKMODE.RIGHT) {
								current_track_mode = PLAYERTRACKMODE.RIGHT;
								previous_track_mode=PLAYERTRACKMODE.CENTER;
								ObstacleHitAmount++;
						}
						break;
		
				}
				EventSender.SendEvent (lagosesound.soundstate, "death");
				ActivatePolice ();
				if (ObstacleHitAmount > 3) {
						ObstacleHitAmount = 0;
						StartCoroutine (WaitAndDeath ());
				}

		}

		/// <summary>
		/// After half a second, DEATH mode makes the next physics step switch playmode to DEATH and
		/// send the chaser to its attack distance.
		/// </summary>
		IEnumerator WaitAndDeath ()
		{
				yield return new WaitForSeconds (0.5f);
				playerrunmode = PLAYERMOVEMODE.DEATH;
				gameplayui.DisplayDeath ();
		}

		/// <summary>
		/// Shows the chaser running with a target of -10; PoliceOperation then moves it there over
		/// the following steps.
		/// </summary>
		void ActivatePolice ()
		{
				temppolicedistance = policeclosestDistance;
				policecharacteranimation.policecharacter.SetActive (true);
				EventSender.SendEvent (policecharacteranimation.policeanimationaction, POLICEANIMATIONSTATE.RUN,false);
		}

		public void SetDirectVect (Vector3 directvectentry)
		{
				direct_vec = directvectentry;
		}

		/// <summary>
		/// Restores the centre lane and base speed 20, starts fresh local points for the run, and
		/// places the chaser 20 units behind, running.
		/// </summary>
		public void ResetControlMode ()
		{
				// A new points object starts this run's coins and score from zero.
				gameplaypoints = new GamePlayLocalPoints ();
				ObstacleHitAmount = 0;
				current_track_mode = PLAYERTRACKMODE.CENTER;
				previous_track_mode=PLAYERTRACKMODE.CENTER;
				swipezone = SWIPEZONE.NULL;
				direct_vec = Vector3.forward;
				speed = 20f;
				IsMysteryBoxCollected (false);
				policecharacteranimation.policecharacter.SetActive(true);
				policecharacteranimation.policecharacter.transform.localPosition = new Vector3 ( 0 , 0 , -20f );
				EventSender.SendEvent (policecharacteranimation.policeanimationaction, POLICEANIMATIONSTATE.RUN,false);
		}

		public void setPlayerSpeed (float speeda)
		{
				speed = speeda;
		}

		/// <summary>
		/// Moves the lane one step in the swipe direction and stores the result, stopping at the
		/// outer lanes. CENTER with RIGHT gives RIGHT, while RIGHT with RIGHT stays RIGHT. Because
		/// the result is written back, calling it twice before swipezone is cleared moves two
		/// lanes: LEFT, then CENTER, then RIGHT.
		/// </summary>
		public PLAYERTRACKMODE getTrackMode ()
		{
				if (swipezone == SWIPEZONE.RIGHT) {
						if (current_track_mode == PLAYERTRACKMODE.CENTER) {
								return current_track_mode = PLAYERTRACKMODE.RIGHT;
						} else if (current_track_mode == PLAYERTRACKMODE.LEFT) {
								return current_track_mode = PLAYERTRACKMODE.CENTER;
						}
			
				}
				if (swipezone == SWIPEZONE.LEFT) {
						if (current_track_mode == PLAYERTRACKMODE.RIGHT) {
								return current_track_mode = PLAYERTRACKMODE.CENTER;
						} else if (current_track_mode == PLAYERTRACKMODE.CENTER) {
								return current_track_mode = PLAYERTRACKMODE.LEFT;
						}
				}
				return current_track_mode;
		}

		/// <summary>
		/// For the centre lane the x points back toward startPosition.x from whichever side the
		/// player is on, or 0 if it is already there. Any mode not handled here returns the last
		/// direction computed.
		/// </summary>
		public Vector3 getFinalPointbyMode ()
		{
				switch (getTrackMode ()) {
				case PLAYERTRACKMODE.CENTER:
						if (playercontroller.transform.position.x > startPosition.x) {
								return last_position = new Vector3 (-1, 0, 1f);
						} else if (playercontroller.transform.position.x < startPosition.x) {
								return last_position = new Vector3 (1, 0, 1f);
						} else {
								return last_position = new Vector3 (0, 0, 1f);
						}

				case PLAYERTRACKMODE.LEFT:
						return last_position = new Vector3 (-1, 0, 1f);
				case PLAYERTRACKMODE.RIGHT:
						return last_position = new Vector3 (1, 0, 1f);
				default:
						return last_position;

				}
		}

		/// <summary>
		/// The swipe sound plays only when the gameplay UI's first child is active in the
		/// hierarchy.
		/// </summary>
		void SwipeControlTutorial (SWIPEZONE obj)
		{
				SphereTrigger spheretrigger = Listeners.instance.GetTagetClass (typeof(SphereTrigger)) as SphereTrigger;
				EventSender.SendEvent (spheretrigger.swipezoneaction, obj);
				LagoseSound lagosesound = Listeners.instance.GetTagetClass (typeof(LagoseSound)) as LagoseSound;
				if (gameplayui.transform.GetChild (0).gameObject.activeInHierarchy) {
						EventSender.SendEvent (lagosesound.soundstate, "swipe");
				}
				SwitchAnimationByControl (obj);
		}

		/// <summary>
		/// swipezone is stored before any checks, so RunControl sees the swipe on the next physics
		/// step even in tutorial mode. In tutorial mode, only a swipe matching the direction the
		/// tutorial asks for changes lanes or fires events. Only a matched DOWN swipe calls
		/// RightLeftUpDown.
		/// </summary>
		void SwitchLaneOperation (SWIPEZONE obj)
		{

				swipezone = obj;

				if (tutorial.isTutorialMode) {
						MyDebug.Log ("Tutorial Mode Swipe Zone ");
						if (swipezone != SWIPEZONE.NULL) {
								if (tutorial.GetTargetSwipeMode == TARGETSWIPEMODE.DOWN && swipezone == SWIPEZONE.DOWN) {
										direct_vec = getFinalPointbyMode ();
										SwipeControlTutorial (obj);
										tutorial.isdown = true;
										tutorial.RightLeftUpDown ();
								}
								if (tutorial.GetTargetSwipeMode == TARGETSWIPEMODE.UP && swipezone == SWIPEZONE.UP) {
										direct_vec = getFinalPointbyMode ();
										SwipeControlTutorial (obj);
										tutorial.isup = true;
								}
								if (tutorial.GetTargetSwipeMode == TARGETSWIPEMODE.RIGHT && swipezone == SWIPEZONE.RIGHT) {
										direct_vec = getFinalPointbyMode ();
										SwipeControlTutorial (obj);

										tutorial.isright = true;
								}
								if (tutorial.GetTargetSwipeMode == TARGETSWIPEMODE.LEFT && swipezone == SWIPEZONE.LEFT) {
										direct_vec = getFinalPointbyMode ();
										SwipeControlTutorial (obj);
										tutorial.isleft = true;
								}
						}


				} else {
						if (swipezone != SWIPEZONE.NULL) {
								direct_vec = getFinalPointbyMode ();
								SphereTrigger spheretrigger = Listeners.instance.GetTagetClass (typeof(SphereTrigger)) as SphereTrigger;
								EventSender.SendEvent (spheretrigger.swipezoneaction, obj);
								LagoseSound lagosesound = Listeners.instance.GetTagetClass (typeof(LagoseSound)) as LagoseSound;
								if (gameplayui.transform.GetChild (0).gameObject.activeInHierarchy) {
										EventSender.SendEvent (lagosesound.soundstate, "swipe");
								}
								SwitchAnimationByControl (swipezone);
						}
				}
				
		}
	
		/// <summary>
		/// Adds 0.05 to speed for each second of play, up to 40, so going from the reset value of
		/// 20 to 40 takes about 400 seconds. The ramp pauses on bridges and in the NONE and DEATH
		/// modes. PoliceOperation runs outside the PLAY check, so the chaser keeps moving while
		/// paused or dead.
		/// </summary>
		void FixedUpdate ()
		{
				if (playmode == PLAYMODE.PLAY) {
						if (playercontroller != null) {
								if (PlayerMoveMode != PLAYERMOVEMODE.BRIDGE
										&& speed < 40 
										&& playerrunmode != PLAYERMOVEMODE.NONE
										&& playerrunmode != PLAYERMOVEMODE.DEATH) {
										speed += Time.deltaTime*0.05f;
								}
								PlayerStateOperation (playerrunmode);
						}
						EventSender.SendEvent (gameplayui.twoxaction, (int)Listeners.instance.profile.player_x);
				}
				PoliceOperation ();
		}

		/// <summary>
		/// Only PLAY and PAUSE swap here; a DEATH playmode is left as it is.
		/// </summary>
		void OnApplicationPause(bool ispause)
		{
			if (ispause) {
				if(playmode==PLAYMODE.PLAY)
				{
					playmode=PLAYMODE.PAUSE;
				}
			} else {
				if(playmode==PLAYMODE.PAUSE)
				{
					playmode=PLAYMODE.PLAY;
				}
			}
		}

		/// <summary>
		/// The chaser eases its local z toward temppolicedistance, but a step is written only while
		/// |z| &gt; 10. From -20 toward -10 it therefore stops being moved once it comes within 10.
		/// While the player moves and the chaser is inside 10.5, the target switches to
		/// setstartpoint so it falls back. In NONE or DEATH, a chaser within 20 is pulled toward a
		/// fixed spot and sends attack animations on every step.
		/// </summary>
		void PoliceOperation ()
		{
				if (PlayerMoveMode == PLAYERMOVEMODE.FLY && policecharacteranimation.policecharacter.activeSelf) {
						policecharacteranimation.policecharacter.SetActive (false);
				}
				if (policecharacteranimation.policecharacter.activeSelf) {
						float policeposz = Mathf.Lerp (policecharacteranimation.policecharacter.transform.localPosition.z, temppolicedistance, Time.deltaTime * 1f);
						if (Mathf.Abs (policeposz) > 10f) {
								policecharacteranimation.policecharacter.transform.localPosition = new Vector3 (policecharacteranimation.policecharacter.transform.localPosition.x, policecharacteranimation.policecharacter.transform.localPosition.y, policeposz);
						}
				
						if (PlayerMoveMode != PLAYERMOVEMODE.NONE && PlayerMoveMode != PLAYERMOVEMODE.DEATH) {
								if (Mathf.Abs (policeposz) < 10.5f) {
										temppolicedistance = policecharacteranimation.setstartpoint;
								}
						} else {
								if (Mathf.Abs (policeposz) < 20f) {
										policecharacteranimation.policecharacter.transform.localPosition = Vector3.Lerp (policecharacteranimation.policecharacter.transform.localPosition, new Vector3 (-5.21f, 0, -1.25f), Time.deltaTime * 2f);
										EventSender.SendEvent (policecharacteranimation.policeanimationaction, POLICEANIMATIONSTATE.ATTACK, true);
										EventSender.SendEvent (playeranimation.lagosaniimationmode, LAGOSEANIMATIONS.IDLE);
								}
						}
				}
		}

		void TrackSpawner ()
		{
		
		}

		/// <summary>
		/// Each timed mode advances PowerupTimerOperation once per step. When the timer runs out,
		/// the gadget is cleared, the run animation plays, the powerup image is hidden and the mode
		/// falls back. FLY falls back to AIRTOGROUND, a second timed phase with blinking, before
		/// reaching RUN. Since localTimer is shared, switching modes mid-timer keeps the fraction
		/// already counted.
		/// </summary>
		void PlayerStateOperation (PLAYERMOVEMODE playermovemode)
		{

				switch (playermovemode) {
				case PLAYERMOVEMODE.RUN:
						RunControl ();
						break;
				case PLAYERMOVEMODE.AIRTOGROUND:
						CharacterBlinkEffect ();
						RunControl ();
						isplay = PowerupTimerOperation (poweruptimer.airgroundtimer);
						if (!isplay) {
								LagosePlayerGadgets lagoseplayergadgets = Listeners.instance.GetTagetClass (typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
								EventSender.SendEvent (lagoseplayergadgets.lagosegadget, LAGOSEGADGET.NONE);
								EventSender.SendEvent (playeranimation.lagosaniimationmode,LAGOSEANIMATIONS.RUN);
								EventSender.SendEvent (gameplayui.powerupimageonoff, false);
								playerrunmode = PLAYERMOVEMODE.RUN;
						}
						break;
				case PLAYERMOVEMODE.DEATH:
								// FixedUpdate calls this only in PLAY, and this sets playmode to
								// DEATH, so the block runs once per death.
								if (playmode != PLAYMODE.DEATH) {
										playmode = PLAYMODE.DEATH;
										temppolicedistance = policeattackdistance;
								}

						break;
				case PLAYERMOVEMODE.FLY:
						if (playeranimation.GetLagoseAnimationMode != LAGOSEANIMATIONS.JETPACK) {
								EventSender.SendEvent (playeranimation.lagosaniimationmode, LAGOSEANIMATIONS.JETPACK);
						}
						FlyControl ();
						isplay = PowerupTimerOperation (poweruptimer.JetpackTime * Listeners.instance.profile.booster_progress);
						if (!isplay) {
								LagosePlayerGadgets lagoseplayergadgets = Listeners.instance.GetTagetClass (typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
								EventSender.SendEvent (lagoseplayergadgets.lagosegadget, LAGOSEGADGET.NONE); 
								EventSender.SendEvent (playeranimation.lagosaniimationmode,LAGOSEANIMATIONS.RUN);
								EventSender.SendEvent (gameplayui.powerupimageonoff, false);
								playerrunmode = PLAYERMOVEMODE.AIRTOGROUND;
						}
						break;
				case PLAYERMOVEMODE.HOVERBOARD:
						RunControl ();
						isplay = PowerupTimerOperation (poweruptimer.HoverboarTime * 1.0f);
						if (!isplay) {
								LagosePlayerGadgets lagoseplayergadgets = Listeners.instance.GetTagetClass (typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
								EventSender.SendEvent (lagoseplayergadgets.lagosegadget, LAGOSEGADGET.NONE);
								EventSender.SendEvent (playeranimation.lagosaniimationmode,LAGOSEANIMATIONS.RUN);
								EventSender.SendEvent (gameplayui.powerupimageonoff, false);
								playerrunmode = PLAYERMOVEMODE.RUN;
						}
						break;
				case PLAYERMOVEMODE.MAGNET:
						RunControl ();
						isplay = PowerupTimerOperation (poweruptimer.MagnetTime * Listeners.instance.profile.magnet_progress);
						if (!isplay) {
								LagosePlayerGadgets lagoseplayergadgets = Listeners.instance.GetTagetClass (typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
								EventSender.SendEvent (lagoseplayergadgets.lagosegadget, LAGOSEGADGET.NONE);
								EventSender.SendEvent (playeranimation.lagosaniimationmode,LAGOSEANIMATIONS.RUN);
								EventSender.SendEvent (gameplayui.powerupimageonoff, false);
								playerrunmode = PLAYERMOVEMODE.RUN;
						}
						break;
				case PLAYERMOVEMODE.SNEAKERPEAK:
						if (playeranimation.GetLagoseAnimationMode != LAGOSEANIMATIONS.SHOERUN &&
								playeranimation.GetLagoseAnimationMode != LAGOSEANIMATIONS.SHOEJUMP &&
								playeranimation.GetLagoseAnimationMode != LAGOSEANIMATIONS.DODGERIGHT &&
								playeranimation.GetLagoseAnimationMode != LAGOSEANIMATIONS.DODGELEFT) {
								EventSender.SendEvent (playeranimation.lagosaniimationmode, LAGOSEANIMATIONS.SHOERUN);
						}
						SuperShoesControl ();
						isplay = PowerupTimerOperation (poweruptimer.ShoesTime * Listeners.instance.profile.supershoes_progress);
						if (!isplay) {
								LagosePlayerGadgets lagoseplayergadgets = Listeners.instance.GetTagetClass (typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
								EventSender.SendEvent (lagoseplayergadgets.lagosegadget, LAGOSEGADGET.NONE);
								EventSender.SendEvent (playeranimation.lagosaniimationmode,LAGOSEANIMATIONS.RUN);
								EventSender.SendEvent (gameplayui.powerupimageonoff, false);
								playerrunmode = PLAYERMOVEMODE.RUN;
						}
						break;
				case PLAYERMOVEMODE.KEYMODE:
						CharacterBlinkEffect ();
						RunControl ();
						// With a fixed maximum of 800, this mode lasts 800 physics steps.
						// CharacterBlinkEffect is called twice per step here, so blinks come twice
						// as often.
						isplay = PowerupTimerOperation (800);
						CharacterBlinkEffect ();
						if (!isplay) {
								LagosePlayerGadgets lagoseplayergadgets = Listeners.instance.GetTagetClass (typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
								EventSender.SendEvent (lagoseplayergadgets.lagosegadget, LAGOSEGADGET.NONE);
								EventSender.SendEvent (playeranimation.lagosaniimationmode,LAGOSEANIMATIONS.RUN);
								EventSender.SendEvent (gameplayui.powerupimageonoff, false);
								playerrunmode = PLAYERMOVEMODE.RUN;
						}
						break;
				case PLAYERMOVEMODE.BRIDGE:
						RunControl ();
						break;
				}
				// Clearing swipezone makes each swipe act during only one physics step.
				swipezone = SWIPEZONE.NULL;
				// Rounds distance up, so a z gain of 12.3 scores 13.
				playerdistance = Mathf.CeilToInt (transform.position.z - startPosition.z);
				gameplayui.scoretext.text = string.Empty + playerdistance;
				Listeners.instance.profile.playerscore	= playerdistance;
				gameplaypoints.localscore = playerdistance; //update value in local
				// Picks the multiplier from ScoreCalculation, for example 15000 gives 4 and 45000
				// gives 7. Every bound is strict, so exactly 10000, 20000, 30000 or 40000 matches
				// no range and gives 3, as do values up to 10000.
				Listeners.instance.profile.player_x = Listeners.instance.profile.ScoreCalculation > 10000 && 
						Listeners.instance.profile.ScoreCalculation < 20000 ? 4 : 
								Listeners.instance.profile.ScoreCalculation > 20000 && 
										Listeners.instance.profile.ScoreCalculation < 30000 ? 5 :
												Listeners.instance.profile.ScoreCalculation > 30000 && 
														Listeners.instance.profile.ScoreCalculation < 40000 ? 6 : Listeners.instance.profile.ScoreCalculation > 40000 ? 7 : 3;
		}

		/// <summary>
		/// Reading this property sets is_activate to true on any directional swipe, and nothing in
		/// this class sets it back to false.
		/// </summary>
		public bool IsKeyPressed {
				get {
						if (swipezone == SWIPEZONE.RIGHT || swipezone == SWIPEZONE.LEFT || swipezone == SWIPEZONE.UP || swipezone == SWIPEZONE.DOWN) {
								is_activate = true;
								return true;
						} else {
								return false;
						}
				}
		}

		/// <summary>
		/// Snaps x onto a lane line. The checks run in order and later ones overwrite earlier ones.
		/// The third check reads the x written by the first two, so a player moved to the left
		/// limit may then be moved again.
		/// </summary>
		void AgainResetPosition ()
		{
				if (playercontroller.transform.position.x < startPosition.x) {
						playercontroller.transform.position = new Vector3 (_targetPoint.x, 
				                                                   playercontroller.transform.position.y, playercontroller.transform.position.z);
				}
				if (previous_track_mode == PLAYERTRACKMODE.CENTER) {
						playercontroller.transform.position = new Vector3 (startPosition.x, 
				                                                   playercontroller.transform.position.y, playercontroller.transform.position.z);
				} 

				if (playercontroller.transform.position.x > startPosition.x) {
						playercontroller.transform.position = new Vector3 (_targetPoint.z, 
				                                                   playercontroller.transform.position.y, playercontroller.transform.position.z);
				}
		
		
		}

		/// <summary>
		/// Returns false once the target lane's x-limit has been reached or crossed, and true while
		/// the player is still travelling. When it returns false it records the lane as settled,
		/// zeroes the sideways direction and snaps x. For example, heading right with the default
		/// limit 4.86, x = 4.9 ends the move. A return to CENTER counts only when arriving from the
		/// side it left.
		/// </summary>
		public bool IsMove {
				get {
						if (current_track_mode == PLAYERTRACKMODE.RIGHT) {
								if (playercontroller.transform.position.x >= _targetPoint.z) {
										previous_track_mode = PLAYERTRACKMODE.RIGHT;
										direct_vec = new Vector3 (0, direct_vec.y, direct_vec.z);
										AgainResetPosition ();
										return false;
								}
						} else if (current_track_mode == PLAYERTRACKMODE.LEFT) {
								if (playercontroller.transform.position.x <= _targetPoint.x) {
										previous_track_mode = PLAYERTRACKMODE.LEFT;
										direct_vec = new Vector3 (0, direct_vec.y, direct_vec.z);
										AgainResetPosition ();
										return false;
								}
						} else if (current_track_mode == PLAYERTRACKMODE.CENTER) {
								if (playercontroller.transform.position.x >= startPosition.x && previous_track_mode == PLAYERTRACKMODE.LEFT) {
										previous_track_mode = PLAYERTRACKMODE.CENTER;
										direct_vec = new Vector3 (0, direct_vec.y, direct_vec.z);
										playercontroller.transform.position = new Vector3 (startPosition.x, 
				                                                                   playercontroller.transform.position.y, playercontroller.transform.position.z);
										return false;
								} else if (playercontroller.transform.position.x <= startPosition.x && previous_track_mode == PLAYERTRACKMODE.RIGHT) {
										previous_track_mode = PLAYERTRACKMODE.CENTER;
										direct_vec = new Vector3 (0, direct_vec.y, direct_vec.z);
										playercontroller.transform.position = new Vector3 (startPosition.x, 
				                                                                   playercontroller.transform.position.y, playercontroller.transform.position.z);
										if (is_activate) {
												previous_track_mode = PLAYERTRACKMODE.CENTER;
												direct_vec = new Vector3 (0, direct_vec.y, direct_vec.z);
												AgainResetPosition ();
										}
										return false;
								}
						}
						return true;
				}
		}

		/// <summary>
		/// When grounded, motion is (x·0.5, 0, z) turned into world space and scaled by speed, and
		/// an UP swipe sets the upward speed to jumpSpeed. In the air, the previous moveDirection
		/// carries over, so a jump keeps rising and falling, unless a swipe arrives this step. A
		/// DOWN swipe in the air at speed 20 gives y = -20 and slams the player down.
		/// </summary>
		public void RunControl ()
		{
				show_move = IsMove;

				if (previous_track_mode == current_track_mode) {
						direct_vec = new Vector3 (0, direct_vec.y, direct_vec.z);
						if (previous_track_mode == PLAYERTRACKMODE.CENTER && current_track_mode == PLAYERTRACKMODE.CENTER) {
								playercontroller.transform.position = new Vector3 (startPosition.x, 
			                                                           playercontroller.transform.position.y, playercontroller.transform.position.z);
						}
				}
	
				if (playercontroller.isGrounded) {
						moveDirection = new Vector3 (direct_vec.x * xshiftspeed, 0, direct_vec.z);
						moveDirection = playercontroller.transform.TransformDirection (moveDirection);
						moveDirection *= speed;
            
						if (swipezone == SWIPEZONE.UP) {
								moveDirection.y = jumpSpeed;
						}
				} else {
						if (previous_track_mode == current_track_mode) {
								direct_vec = new Vector3 (0, direct_vec.y, direct_vec.z);
						}
		
						if (IsKeyPressed) {
								if (swipezone == SWIPEZONE.DOWN) {
										moveDirection = new Vector3 (0, -1f, direct_vec.z);
								} else {
										moveDirection = new Vector3 (direct_vec.x * xshiftspeed, 0, direct_vec.z);
								}          
								moveDirection = playercontroller.transform.TransformDirection (moveDirection);
								moveDirection *= speed;
						}
				}

				// Once settled in a lane, the world-space x of the motion is dropped, so no drift
				// builds up between lanes.
				if (current_track_mode == previous_track_mode) {
						moveDirection = new Vector3 (0, moveDirection.y, moveDirection.z);
				}
				moveDirection.y -= gravity * Time.deltaTime;
				playercontroller.Move (moveDirection * Time.deltaTime);
		
		}

		/// <summary>
		/// Same steps as RunControl, except that a grounded jump uses jumpSpeed plus superjump.
		/// </summary>
		public void SuperShoesControl ()
		{
				show_move = IsMove;
		
				if (previous_track_mode == current_track_mode) {
						direct_vec = new Vector3 (0, direct_vec.y, direct_vec.z);
						if (previous_track_mode == PLAYERTRACKMODE.CENTER && current_track_mode == PLAYERTRACKMODE.CENTER) {
								playercontroller.transform.position = new Vector3 (startPosition.x, 
			                                                           playercontroller.transform.position.y, playercontroller.transform.position.z);
						}
				}

				if (playercontroller.isGrounded) {
						moveDirection = new Vector3 (direct_vec.x * xshiftspeed, 0, direct_vec.z);
						moveDirection = playercontroller.transform.TransformDirection (moveDirection);
						moveDirection *= speed;
						if (swipezone == SWIPEZONE.UP) {
								moveDirection.y = jumpSpeed + superjump;
						}
				} else {
						if (previous_track_mode == current_track_mode) {
								direct_vec = new Vector3 (0, direct_vec.y, direct_vec.z);
						}
		
						if (IsKeyPressed) {
								if (swipezone == SWIPEZONE.DOWN) {
										moveDirection = new Vector3 (0, -1f, direct_vec.z);
								} else {
										moveDirection = new Vector3 (direct_vec.x * xshiftspeed, 0, direct_vec.z);
								}
								moveDirection = playercontroller.transform.TransformDirection (moveDirection);
								moveDirection *= speed;
						}

				}

		
				if (current_track_mode == previous_track_mode) {
						moveDirection = new Vector3 (0, moveDirection.y, moveDirection.z);
				}
				moveDirection.y -= gravity * Time.deltaTime;
				playercontroller.Move (moveDirection * Time.deltaTime);
		}

		/// <summary>
		/// Below height 8, the body is eased toward a point one unit ahead at the rising heighty
		/// target, with no gravity. The moveDirection built there is not passed to Move. Above 8,
		/// it flies forward at twice the z speed, so speed 20 gives 40 units/s with no gravity.
		/// </summary>
		void FlyControl ()
		{
				show_move = IsMove;
		
				if (playercontroller.transform.position.y < 8) {
						moveDirection = new Vector3 (0, 1f, 0);
						moveDirection = playercontroller.transform.TransformDirection (moveDirection);
						moveDirection *= speed;

						heighty += 0.5f;
						float height_z = playercontroller.transform.position.z;
						height_z = height_z + 1f;
						Vector3 targeteposition = new Vector3 (playercontroller.transform.position.x, heighty, height_z);
						playercontroller.transform.position = Vector3.Lerp (playercontroller.transform.position, targeteposition, Time.deltaTime * 5f);
				} else {
						if (previous_track_mode == current_track_mode) {
								direct_vec = new Vector3 (0, direct_vec.y, direct_vec.z);
								if (previous_track_mode == PLAYERTRACKMODE.CENTER && current_track_mode == PLAYERTRACKMODE.CENTER) {
										playercontroller.transform.position = new Vector3 (startPosition.x, 
				                                                           playercontroller.transform.position.y, playercontroller.transform.position.z);
								}
						}
		
						moveDirection = new Vector3 (direct_vec.x *xshiftspeed, 0, direct_vec.z * 2f);
						moveDirection = playercontroller.transform.TransformDirection (moveDirection);
						moveDirection *= speed;
						playercontroller.Move (moveDirection * Time.deltaTime);
				}
		}

		/// <summary>
		/// Sends a blink each time more than 0.35 seconds of step time has built up.
		/// </summary>
		void CharacterBlinkEffect ()
		{
				blinktimer += Time.deltaTime;
				if (blinktimer > 0.35f) {
						blinktimer = 0;
						LagosePlayerGadgets lagoseplayergadgets = Listeners.instance.GetTagetClass (typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
						EventSender.SendEvent (lagoseplayergadgets.lagosegadget, LAGOSEGADGET.BLINK);
				
				}
		}

		/// <summary>
		/// Each call adds 1/max, so a maximum of 250 lasts 250 calls. A maximum of 0 gives
		/// infinity, which ends the powerup on the first call. The fill fraction is sent to the UI
		/// on every call.
		/// </summary>
		bool PowerupTimerOperation (float powerupmaxtimer)
		{
				MyDebug.Log ("Powerup max timer " + powerupmaxtimer);
		
				float final_value = 1f / powerupmaxtimer;
				localTimer = localTimer + final_value;
				EventSender.SendEvent (gameplayui.fillimage, localTimer);
				if (localTimer >= 1) {
						localTimer = 0;
						return false;
				} else {
						return true;
				}
		}

		/// <summary>
		/// Chooses the animation set for the current mode. FLY, AIRTOGROUND, KEYMODE and NONE play
		/// no player animation, but the chaser still reacts.
		/// </summary>
		void SwitchAnimationByControl (SWIPEZONE obj)
		{
				if (PlayerMoveMode != PLAYERMOVEMODE.DEATH) {
						if (PlayerMoveMode == PLAYERMOVEMODE.RUN) {
								PlayRunAnimation (obj);
						}
						if (PlayerMoveMode == PLAYERMOVEMODE.BRIDGE) {
								PlayRunAnimation (obj);
						}
						if (PlayerMoveMode == PLAYERMOVEMODE.HOVERBOARD) {
								PlayerHoverboardAnimation (obj);
						}
						if (PlayerMoveMode == PLAYERMOVEMODE.SNEAKERPEAK) {
								PlayerShoesAnimation (obj);
						}
						if (PlayerMoveMode == PLAYERMOVEMODE.MAGNET) {
								PlayRunAnimation (obj);
						}
						SwitchPoliceAnimationByControl (obj);
				}
		}

		/// <summary>
		/// Mirrors the player's swipe on the chaser; a DOWN swipe gives it no animation.
		/// </summary>
		void SwitchPoliceAnimationByControl (SWIPEZONE obj)
		{
				if (PlayerMoveMode == PLAYERMOVEMODE.DEATH) {
						return;
				}
				switch (obj) {
				case SWIPEZONE.RIGHT:
						EventSender.SendEvent (policecharacteranimation.policeanimationaction, POLICEANIMATIONSTATE.DIDGERIGHT, true);
						break;
				case SWIPEZONE.LEFT:
						EventSender.SendEvent (policecharacteranimation.policeanimationaction, POLICEANIMATIONSTATE.DODGELEFT, true);
						break;
				case SWIPEZONE.UP:
						EventSender.SendEvent (policecharacteranimation.policeanimationaction, POLICEANIMATIONSTATE.JUMP, true);
						break;
				case SWIPEZONE.DOWN:
						break;

				}
		}

		void PlayerShoesAnimation (SWIPEZONE obj)
		{
				switch (obj) {
				case SWIPEZONE.DOWN:
						EventSender.SendEvent (playeranimation.supershoesanimationchecker, LAGOSEANIMATIONS.SLIDE, true);
						break;
				case SWIPEZONE.RIGHT:
          EventSender.SendEvent (playeranimation.supershoesanimationchecker,  LAGOSEANIMATIONS.DODGERIGHT, true);
						break;
				case SWIPEZONE.LEFT:
						EventSender.SendEvent (playeranimation.supershoesanimationchecker, LAGOSEANIMATIONS.DODGELEFT, true);
						break;
				case SWIPEZONE.UP:
          EventSender.SendEvent (playeranimation.supershoesanimationchecker,  LAGOSEANIMATIONS.SHOEJUMP, true);
						break;
				}
		}

		void PlayerHoverboardAnimation (SWIPEZONE obj)
		{
				switch (obj) {
				case SWIPEZONE.DOWN:
						EventSender.SendEvent (playeranimation.lagosanimationwithcheckhover, LAGOSEANIMATIONS.HOVERSLIDE, true);
						break;
				case SWIPEZONE.RIGHT:
						EventSender.SendEvent (playeranimation.lagosanimationwithcheckhover, LAGOSEANIMATIONS.HOVERRIGHT, true);
						break;
				case SWIPEZONE.LEFT:
						EventSender.SendEvent (playeranimation.lagosanimationwithcheckhover, LAGOSEANIMATIONS.HOVERLEFT, true);
						break;
				case SWIPEZONE.UP:
						EventSender.SendEvent (playeranimation.lagosanimationwithcheckhover, LAGOSEANIMATIONS.HOVERJUMP, true);
						break;
				}
		}

		/// <summary>
		/// Checks activeSelf on the UI's first child, while the swipe sound checks
		/// activeInHierarchy.
		/// </summary>
		void PlayRunAnimation (SWIPEZONE obj)
		{
				if (gameplayui.transform.GetChild (0).gameObject.activeSelf) {
						switch (obj) {
						case SWIPEZONE.DOWN:
								EventSender.SendEvent (playeranimation.lagosanimationwithcheck, LAGOSEANIMATIONS.SLIDE, true);
								break;
						case SWIPEZONE.RIGHT:
								EventSender.SendEvent (playeranimation.lagosanimationwithcheck, LAGOSEANIMATIONS.DODGERIGHT, true);
								break;
						case SWIPEZONE.LEFT:
								EventSender.SendEvent (playeranimation.lagosanimationwithcheck, LAGOSEANIMATIONS.DODGELEFT, true);
								break;
						case SWIPEZONE.UP:
								EventSender.SendEvent (playeranimation.lagosanimationwithcheck, LAGOSEANIMATIONS.JUMP, true);
								break;
						}
				}
		}
}
