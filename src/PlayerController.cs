/*
 * Drives one lane-based runner character each frame: MoveCharacterController reads the current
 * swipe, dispatches on player_mode to one of the run or fly routines, and counts _state_timer
 * against per-mode timers to drop back to RUN or AIRTOGROUND. Lane changes go through shared
 * state: getTrackMode moves current_track_mode one lane, getFinalPointbyMode turns that into a
 * sideways direction in direct_vec, and IsMove snaps the character onto the lane once it arrives
 * and copies the lane into previous_track_mode, which stops sideways motion. PowerupOperations and
 * ObstacleOperations take a GameProp and use its distance to switch power-up modes, strip the
 * hoverboard, or set isCharacterDeath. Animation, camera angle and coin effects are updated after
 * movement each frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Most tuning fields are read per frame: speed is in units per second and grows during play,
/// gravity is subtracted from vertical velocity per second, and air_timer, magnet_timer and
/// shoe_timer are seconds compared with _state_timer while airtogroundtimer is compared with
/// airgrtimer. _targetPoint.x and _targetPoint.z are used as the x positions of the left and right
/// lanes, with startPosition.x as the center lane. min_distance is the camera distance while
/// running and max_distance while flying.
/// </summary>
public class PlayerController : PlayerBehaviour
{
    /// <summary>
    /// The is pause mode.
    /// </summary>
    public bool isPauseMode;
    /// <summary>
    /// The instance.
    /// </summary>
	public static PlayerController instance;
    /// <summary>
    /// The speed.
    /// </summary>
    public float speed=10;
    /// <summary>
    /// The air height.
    /// </summary>
    public float air_height=15;
    /// <summary>
    /// The jump speed.
    /// </summary>
    public float jumpSpeed=8;
    /// <summary>
    /// The gravity.
    /// </summary>
    public float gravity=23.5f;
    /// <summary>
    /// The air timer.
    /// </summary>
    public float air_timer=15;
    /// <summary>
    /// The magnet timer.
    /// </summary>
    public float magnet_timer=15;
    /// <summary>
    /// The skate timer.
    /// </summary>
    public float skate_timer=15;
    /// <summary>
    /// The shoe timer.
    /// </summary>
    public float shoe_timer=15;
    /// <summary>
    /// The player controller.
    /// </summary>
    public CharacterController player_controller;
    /// <summary>
    /// Persists across frames: the airborne branch of each run method rewrites it only when a swipe
    /// arrives, so otherwise last frame's velocity carries on and gravity keeps piling onto its y.
    /// </summary>
    private Vector3 moveDirection = Vector3.zero;
    /// <summary>
    /// The state timer.
    /// </summary>
    public float _state_timer;
    /// <summary>
    /// The last_position
    /// </summary>
    private Vector3 last_position=new Vector3(0,0,1);
    /// <summary>
    /// The airgrtimer.
    /// </summary>
    public float airgrtimer;
    /// <summary>
    /// The previous_track position
    /// </summary>
    public PLAYERTRACKMODE previous_track_mode=PLAYERTRACKMODE.NONE;
    /// <summary>
    /// The start position.
    /// </summary>
    public Vector3 startPosition;
    /// <summary>
    /// The _target point.
    /// </summary>
    public Vector3 _targetPoint=new Vector3(0.65f,1,4.86f);
    /// <summary>
    /// The direct_vec.
    /// </summary>
    private Vector3 direct_vec=Vector3.forward;
    /// <summary>
    /// The current_track position.
    /// </summary>
    public PLAYERTRACKMODE current_track_mode;
    /// <summary>
    /// The magnet_coin_distance.
    /// </summary>
    public float magnet_coin_distance=5;
    /// <summary>
    /// The mode.
    /// </summary>
    public PLAYERMOVEMODE player_mode;
    /// <summary>
    /// The playeranimationmode.
    /// </summary>
    public PLAYERANIMATIONS playeranimationmode;
    /// <summary>
    /// The show_move.
    /// </summary>
    public bool show_move;
    /// <summary>
    /// The is_activate.
    /// </summary>
    public bool is_activate;
    /// <summary>
    /// The playeranimationcontroller.
    /// </summary>
    public PlayerAnimationController playeranimationcontroller;
    /// <summary>
    /// The isDeath.
    /// </summary>
    private bool isDeath;
    /// <summary>
    /// The is character death.
    /// </summary>
    public bool isCharacterDeath;
    /// <summary>
    /// The swipezone.
    /// </summary>
    public SWIPEZONE swipezone;
    /// <summary>
    /// The jetpackeffect.
    /// </summary>
    public GameObject jetpackeffect;
    /// <summary>
    /// The coin_effect.
    /// </summary>
    public GameObject coin_effect;
    /// <summary>
    /// The shoeseffect.
    /// </summary>
    public GameObject shoeseffect;
    /// <summary>
    /// The boosteffect.
    /// </summary>
    public GameObject boosteffect;
    /// <summary>
    /// The r_shoe.
    /// </summary>
    public GameObject r_shoe;
    /// <summary>
    /// The l_shoe.
    /// </summary>
    public GameObject l_shoe;
    /// <summary>
    /// The skate.
    /// </summary>
    public GameObject skate;
    /// <summary>
    /// The jetpack.
    /// </summary>
    public GameObject jetpack;
    /// <summary>
    /// The magnet.
    /// </summary>
    public GameObject magnet;
    /// <summary>
    /// The sunglass.
    /// </summary>
    public GameObject sunglass;
    /// <summary>
    /// The policeanimationmode.
    /// </summary>
    public POLICEANIMATIONS policeanimationmode;
    /// <summary>
    /// The effectmesh.
    /// </summary>
    public Transform effectmesh;
    /// <summary>
    /// The is slide.
    /// </summary>
    private bool isSlide;
    /// <summary>
    /// The current_animation_time.
    /// </summary>
    private float current_animation_time;
    /// <summary>
    /// The is animate coin.
    /// </summary>
    public bool isAnimateCoin;
    /// <summary>
    /// The coin_timer.
    /// </summary>
    public float coin_timer;
    /// <summary>
    /// The ground_fly_pos.
    /// </summary>
    private float ground_fly_pos;
    /// <summary>
    /// The airblock.
    /// </summary>
    private bool airblock;
    /// <summary>
    /// The current powerup.
    /// </summary>
    public POWERUP currentPowerup;
    /// <summary>
    /// The airtogroundtimer.
    /// </summary>
    public float airtogroundtimer=6;
    /// <summary>
    /// The obstacle_prop_distance.
    /// </summary>
    public float obstacle_prop_distance;
    /// <summary>
    /// The power_up_distance.
    /// </summary>
    public float power_up_distance;
    /// <summary>
    /// The min_distance.
    /// </summary>
    public float min_distance=6;
    /// <summary>
    /// The max_distance.
    /// </summary>
    public float max_distance=8;

   
    /// <summary>
    /// The currentprop.
    /// </summary>
    public GameProp currentprop;
	
	/// <summary>
	/// characterObject must carry a CharacterController and have children named "Flash" and
	/// "Effect"; Transform.FindChild returns null for a missing child, so SetActive below would
	/// throw.
	/// </summary>
	public PlayerController(GameObject characterObject, PlayerAnimationClip playeranimations,GameObject police,PoliceAnimationClip policeanimations)
	{
		player_controller = characterObject.GetComponent<CharacterController> ();
		// This spawn position becomes the center lane: IsMove, AgainResetPosition and the run
		// methods all compare or pin x against startPosition.x.
		startPosition = player_controller.transform.position;
		player_mode = PLAYERMOVEMODE.RUN;
		current_track_mode = PLAYERTRACKMODE.CENTER;
		playeranimationcontroller = new PlayerAnimationController (this,playeranimations);
        playeranimationcontroller.PoliceCharacterChoose(police, policeanimations);
		playeranimationmode = PLAYERANIMATIONS.RUN_ANIMATION;
		swipezone = SWIPEZONE.NULL;
		// Setting previous and current lanes both to CENTER means no lane change is pending, so
		// the run methods zero sideways motion until the first left or right swipe.
		previous_track_mode = PLAYERTRACKMODE.CENTER;
        currentPowerup = POWERUP.NONE;
        // effectmesh is the flash effect that the AIRTOGROUND state later pulses; it and the
        // "Effect" child start hidden.
        effectmesh = characterObject.transform.FindChild("Flash");
        effectmesh.gameObject.SetActive(false);
        characterObject.transform.FindChild("Effect").gameObject.SetActive(false);
	}
    public int framecount
    {
        get;
        set;
    }
    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        // instance points at whichever PlayerController ran Awake last; a second controller in the
        // scene would replace the first here.
        instance = this;
    }
    /// <summary>
    /// Gets the track mode.
    /// </summary>
    /// <returns>The track mode.</returns>
    public PLAYERTRACKMODE getTrackMode()
    {
        // Changes current_track_mode as well as returning it, moving at most one lane per call:
        // RIGHT from CENTER gives RIGHT, RIGHT from LEFT gives CENTER, and a swipe outward from an
        // edge lane leaves the lane as it is. UP, DOWN and NULL return the lane unchanged. Because
        // it mutates state, calling it twice with the same swipe would move two lanes; the run
        // methods call it once per frame through getFinalPointbyMode, and only when IsKeyPressed
        // is true.
        if (swipezone == SWIPEZONE.RIGHT)
        {
            if (current_track_mode == PLAYERTRACKMODE.CENTER)
            {
                current_track_mode = PLAYERTRACKMODE.RIGHT;
                return current_track_mode;
            }
           else if (current_track_mode == PLAYERTRACKMODE.LEFT)
            {
                current_track_mode = PLAYERTRACKMODE.CENTER;
                return current_track_mode;
            }
        }
        if (swipezone == SWIPEZONE.LEFT)
        {
            if (current_track_mode == PLAYERTRACKMODE.RIGHT)
            {
                current_track_mode = PLAYERTRACKMODE.CENTER;
                return current_track_mode;
            }
            else if (current_track_mode == PLAYERTRACKMODE.CENTER)
            {
                current_track_mode = PLAYERTRACKMODE.LEFT;
                return current_track_mode;
            }
        }
        return current_track_mode;
    }
    public void CameraSetting()
    {
        // Tilts the game camera by lane: 5 on the left lane, -5 on the right, 0 in the center.
        // Without a GameController or camera the angle is left untouched.
        if(GameController.instance != null && GameController.instance.playercamera != null)
        {
            if(current_track_mode == PLAYERTRACKMODE.LEFT)
            {
                GameController.instance.playercamera.GameCameraSettings.CameraAngle = 5;
            }
            if(current_track_mode == PLAYERTRACKMODE.RIGHT)
            {
                GameController.instance.playercamera.GameCameraSettings.CameraAngle = -5;
            }

            if (current_track_mode == PLAYERTRACKMODE.CENTER)
            {
                GameController.instance.playercamera.GameCameraSettings.CameraAngle = 0;
            }
        }
    }
    /// <summary>
    /// Gets the final pointbyMode.
    /// </summary>
    /// <returns>The final pointby mode.</returns>
    public Vector3 getFinalPointbyMode()
    {
        // Returns a direction whose x sign points toward the target lane and whose z is 1; the
        // result is also cached in last_position, which the default case hands back for any
        // unexpected lane value.
        switch (getTrackMode())
        {
            case PLAYERTRACKMODE.CENTER:
                // For the center lane the direction depends on which side of startPosition.x the
                // character stands: at or right of it gives (-1,0,1), left of it gives (1,0,1).
                // Example: start x 0 and player at x 3 coming back from the right lane gives
                // (-1,0,1). An UP or DOWN swipe in the center lane also lands here, but the run
                // methods then zero that x because previous and current lanes still match.
                return last_position = (player_controller.transform.position.x >= startPosition.x) ? (last_position = new Vector3(-1, 0, 1)) : ((player_controller.transform.position.x <= startPosition.x) ? (last_position = new Vector3(1, 0, 1)) : (last_position = new Vector3(0, 0, 1)));
            case PLAYERTRACKMODE.LEFT:
                return last_position = new Vector3(-1, 0, 1);
            case PLAYERTRACKMODE.RIGHT:
                return last_position = new Vector3(1, 0, 1);
            default:
                return last_position;
        }
    }

    
   /// <summary>
   /// Moves the character controller.
   /// </summary>
    public void MoveCharacterController()
    {
      
        // Paused frames return before anything runs, so speed does not grow, mode timers do not
        // advance and the character does not move.
        if (isPauseMode) return;

		if (GameController.instance.isGamePlayMode) {
			// Speed rises by 0.05 per second of play, e.g. from 10 to 13 after 60 seconds; nothing
			// in this class brings it back down.
			speed += Time.deltaTime*0.05f;
		}
		// One snapshot of the swipe per frame; every method called below reads swipezone, not
		// SwipeControl.zone.
		swipezone = SwipeControl.zone;
		switch (player_mode) {
		
		// Plain running: each frame switches off the jetpack effect and hides every power-up
		// attachment, so a mode that ended elsewhere leaves no visible gear behind.
		case PLAYERMOVEMODE.RUN:
			SoundScript.instance.stopFlySound ();
			SoundScript.instance.PlayRunSound (true);
			if (GameController.instance.jetpackeffect.activeSelf)
				GameController.instance.jetpackeffect.SetActive (false);
	    	Run();
			if (jetpack.activeSelf)
			jetpack.SetActive (false);
			
			if(skate.activeSelf)
			skate.SetActive(false);

			if (magnet.activeSelf)
				magnet.SetActive (false);

			if (r_shoe.activeSelf)
				r_shoe.SetActive (false);
			if (l_shoe.activeSelf)
				l_shoe.SetActive (false);
			break;
		case PLAYERMOVEMODE.AIRTOGROUND:
			SoundScript.instance.stopFlySound ();
			SoundScript.instance.PlayRunSound (true);
			// PingPong(Time.time * 2, 1) climbs from 0 to 1 in half a second and falls back in the
			// next half, so the flash scale below pulses between 0 and 20 once per second.
			float pp = Mathf.PingPong (Time.time * 2.0f, 1.0f);
			if (GameController.instance.jetpackeffect.activeSelf)
				GameController.instance.jetpackeffect.SetActive (false);

            Run();
			if (jetpack.activeSelf)
			jetpack.SetActive (false);
			
			if(skate.activeSelf)
			skate.SetActive(false);

			if (magnet.activeSelf)
				magnet.SetActive (false);

			if (r_shoe.activeSelf)
				r_shoe.SetActive (false);
			if (l_shoe.activeSelf)
				l_shoe.SetActive (false);
			// airgrtimer counts the landing grace period after flying; while player_mode is
			// AIRTOGROUND, ObstacleOperations disables a hit obstacle's collider instead of
			// killing the character.
			airgrtimer += Time.deltaTime;
			effectmesh.gameObject.SetActive (true);
			effectmesh.localScale= Vector3.one*pp*20;
			// Once the grace period passes airtogroundtimer (6 seconds by default) the flash is
			// hidden, the timer restarts from 0 and normal running resumes.
			if (airgrtimer > airtogroundtimer) {effectmesh.gameObject.SetActive (false);
				airgrtimer = 0;
				player_mode = PLAYERMOVEMODE.RUN;
			}
			break;
		// Flying keeps the jetpack visible and hides the other attachments each frame;
		// _state_timer measures how long the flight has lasted.
		case PLAYERMOVEMODE.FLY:
				_state_timer += Time.deltaTime;
			Fly ();
			GameController.instance.waterEffect();
			if(!jetpack.activeSelf)
			jetpack.SetActive (true);
			
			if(skate.activeSelf)
			skate.SetActive(false);

			if (magnet.activeSelf)
				magnet.SetActive (false);

			if (r_shoe.activeSelf)
				r_shoe.SetActive (false);
			if (l_shoe.activeSelf)
				l_shoe.SetActive (false);
			// When the flight passes air_timer the mode goes to AIRTOGROUND rather than straight
			// to RUN, so the landing gets the grace period above; air coins are cleared and the
			// power-up indicator hidden.
			if (_state_timer > air_timer) {
				_state_timer = 0;
				player_mode = PLAYERMOVEMODE.AIRTOGROUND;
				if(jetpack.activeSelf)
				jetpack.SetActive (false);
				GameController.instance.ClearAirCoins ();
				GameController.instance.powerUpImage.gameObject.SetActive(false);
				GameController.instance.waterFillImage.gameObject.SetActive(false);
				currentPowerup = POWERUP.NONE;
			    ResetRunMode();
			}

			break;
		
		// This case does not compare _state_timer with any timer; within this class HOVERBOARD is
		// left when ObstacleOperations switches the mode to RUN after the board absorbs a hit.
		case PLAYERMOVEMODE.HOVERBOARD:
			_state_timer += Time.deltaTime;
			HoverboardRun();
			GameController.instance.waterEffect();
			if(!skate.activeSelf)
			skate.SetActive(true);	
			break;

		
		// Super-shoe running: the screen blink and jetpack effects are switched off and the flash
		// hidden each frame.
		case PLAYERMOVEMODE.SNEAKERPEAK:
                
			_state_timer += Time.deltaTime;
			SneakerRun();
			GameController.instance.waterEffect();
			if (GameController.instance.screenblinkeffect.activeSelf) {
				GameController.instance.screenblinkeffect.SetActive(false);
				GameController.instance.jetpackeffect.SetActive(false);
			}
			// The shoe meshes are shown only when the controller's object name does not contain
			// "Girl".
			if (!player_controller.name.Contains ("Girl")) {
				if (!r_shoe.activeSelf)
					r_shoe.SetActive (true);
			}
			if(skate.activeSelf)
			skate.SetActive(false);
			if (!player_controller.name.Contains ("Girl")) {
				if (!l_shoe.activeSelf)
					l_shoe.SetActive (true);
			}
			effectmesh.gameObject.SetActive (false);
			// When shoe_timer runs out, jumpSpeed drops back to 7.5 from the 12 set on pickup and
			// the mode returns to RUN.
			if (_state_timer > shoe_timer) {
				
				_state_timer = 0;
				player_mode = PLAYERMOVEMODE.RUN;
				jumpSpeed = 7.5f;
				if (r_shoe.activeSelf)
					r_shoe.SetActive (false);
			if (l_shoe.activeSelf)
				l_shoe.SetActive (false);
                currentPowerup = POWERUP.NONE;
                GameController.instance.powerUpImage.gameObject.SetActive(false);
                GameController.instance.waterFillImage.gameObject.SetActive(false);
                ResetRunMode();
			}
            break;

            // Magnet running: keeps the magnet visible and, once _state_timer passes magnet_timer,
            // clears the power-up, restores jumpSpeed and returns to RUN.
            case PLAYERMOVEMODE.MAGNET:
            GameController.instance.jetpackeffect.SetActive(false);
			_state_timer += Time.deltaTime;
			MagnetRun();
			GameController.instance.waterEffect();
			if(!magnet.activeSelf)
			magnet.SetActive(true);

			if(skate.activeSelf)
			skate.SetActive(false);
			if (_state_timer > magnet_timer) {
				
				currentPowerup = POWERUP.NONE;
				jumpSpeed = 7.5f;
				_state_timer = 0;
				player_mode = PLAYERMOVEMODE.RUN;
				if(magnet.activeSelf)
				magnet.SetActive(false);
				GameController.instance.powerUpImage.gameObject.SetActive(false);
				GameController.instance.waterFillImage.gameObject.SetActive(false);
				ResetRunMode();
			}
                                
			break;


		
        }
        // Plays whatever playeranimationmode the mode handling above chose this frame.
        playeranimationcontroller.PlayerAnimationUpdate();

        // Clears the shared swipe so the same gesture is not read again next frame; without this a
        // single right swipe would keep shifting lanes every frame.
        SwipeControl.zone = SWIPEZONE.NULL;
        AnimateCoin();
		// Runs after movement so the camera tilt matches the lane chosen this frame.
		CameraSetting ();

    }

    /// <summary>
    /// Resets the runmode.
    /// </summary>
    public void ResetRunMode()
    {
        // Hides every power-up attachment and sets jumpSpeed to 7.5, undoing the 12 that
        // SUPER_SHOES sets; this is the 7.5 value, not the field's initial 8.
        if(r_shoe.activeSelf)
            r_shoe.SetActive(false);

        if (l_shoe.activeSelf)
            l_shoe.SetActive(false);

        if(magnet.activeSelf)
            magnet.SetActive(false);

        if(jetpack.activeSelf)
            jetpack.SetActive(false);

        if(skate.activeSelf)
            skate.SetActive(false);

        jumpSpeed = 7.5f;
    }
    /// <summary>
    /// Gets a value indicating whether this instance is move.
    /// </summary>
    /// <value><c>true</c> if this instance is move; otherwise, <c>false</c>.</value>
    public bool IsMove
    {
        // Returns false when the character has reached or passed the x of its current lane, and in
        // that case settles the lane change: previous_track_mode becomes the current lane,
        // direct_vec.x is zeroed and AgainResetPosition snaps x exactly onto the lane. Returns
        // true otherwise, including when both lanes are CENTER. Example: right lane at
        // _targetPoint.z 4.86 and player at x 4.9 gives false and x snapped to 4.86.
        get
        {
            
            if (current_track_mode == PLAYERTRACKMODE.RIGHT)
                if (player_controller.transform.position.x >= _targetPoint.z)
                {
                    previous_track_mode = PLAYERTRACKMODE.RIGHT;
                    direct_vec = new Vector3(0, direct_vec.y, direct_vec.z);
                    AgainResetPosition();
                    return false;
                }
            if (current_track_mode == PLAYERTRACKMODE.LEFT)
                if (player_controller.transform.position.x <= _targetPoint.x)
                {
                    previous_track_mode = PLAYERTRACKMODE.LEFT;
                    direct_vec = new Vector3(0, direct_vec.y, direct_vec.z);
                    AgainResetPosition();
                    return false;
                }
            if (current_track_mode == PLAYERTRACKMODE.CENTER)
            {
                // Coming back to the center from the right completes once x is at or left of
                // startPosition.x; the snap only happens after is_activate has been set by a
                // swipe, but the getter returns false either way.
                if (player_controller.transform.position.x <= startPosition.x && previous_track_mode == PLAYERTRACKMODE.RIGHT)
                {
                    if (is_activate)
                    {
                        previous_track_mode = PLAYERTRACKMODE.CENTER;
                        direct_vec = new Vector3(0, direct_vec.y, direct_vec.z);
                        AgainResetPosition();
                    }
                    return false;
                }
                if (player_controller.transform.position.x >= startPosition.x && previous_track_mode == PLAYERTRACKMODE.LEFT)
                {
                    if (is_activate)
                    {
                        previous_track_mode = PLAYERTRACKMODE.CENTER;
                        direct_vec = new Vector3(0, direct_vec.y, direct_vec.z);
                        AgainResetPosition();

                    }
                    return false;
                }
            }
            return true;
        }
    }
   /// <summary>
   /// Ises the key pressed.
   /// </summary>
   /// <value><c>true</c> if this instance is key pressed; otherwise, <c>false</c>.</value>
    public bool IsKeyPressed
    {
        get
        {
            // True for any of the four directions, not only sideways ones; each true result also
            // sets is_activate, which IsMove checks before snapping back to the center lane.
            if (swipezone==SWIPEZONE.RIGHT || swipezone==SWIPEZONE.LEFT || swipezone == SWIPEZONE.UP || swipezone == SWIPEZONE.DOWN)
            {
                is_activate = true;
                return true;
            }
            return false;
        }
    }
   /// <summary>
   ///  Playeranimationmode set.
   /// </summary>
    private void PlayerAnimationModeSet()
    {
		// Runs right after getTrackMode changed current_track_mode but before IsMove updates
		// previous_track_mode, so previous is the lane being left. Example: settled in RIGHT,
		// swipe LEFT gives current CENTER and previous RIGHT, so the player plays LEFT_ANIMATION
		// and the police POLICE_RIGHT_ANIMATION.
		if (current_track_mode == PLAYERTRACKMODE.RIGHT)
        {
            playeranimationmode = PLAYERANIMATIONS.RIGHT_ANIMATION;
            policeanimationmode = POLICEANIMATIONS.POLICE_RIGHT_ANIMATION;
        }
        if (current_track_mode == PLAYERTRACKMODE.LEFT)
        {
            playeranimationmode = PLAYERANIMATIONS.LEFT_ANIMATION;
            policeanimationmode = POLICEANIMATIONS.POLICE_LEFT_ANIMATION;
        }
        if (current_track_mode == PLAYERTRACKMODE.CENTER && previous_track_mode == PLAYERTRACKMODE.RIGHT)
        {
            playeranimationmode = PLAYERANIMATIONS.LEFT_ANIMATION;
            policeanimationmode = POLICEANIMATIONS.POLICE_RIGHT_ANIMATION;
        }
        if (current_track_mode == PLAYERTRACKMODE.CENTER && previous_track_mode == PLAYERTRACKMODE.LEFT)
        {
            playeranimationmode = PLAYERANIMATIONS.RIGHT_ANIMATION;
            policeanimationmode = POLICEANIMATIONS.POLICE_LEFT_ANIMATION;
        }

    }
    /// <summary>
    /// Sneakers the animation mode set.
    /// </summary>
    private void SneakerAnimationModeSet()
    {
      
        // Sets only the police animation: right lane or center-from-left gives POLICE_RIGHT, left
        // lane or center-from-right gives POLICE_LEFT. The player's animation is left as it was,
        // so during a shoe lane change the previous frame's animation keeps playing.
        if (current_track_mode == PLAYERTRACKMODE.RIGHT)
        {
            policeanimationmode = POLICEANIMATIONS.POLICE_RIGHT_ANIMATION;
        }
        if (current_track_mode == PLAYERTRACKMODE.LEFT)
        {
            policeanimationmode = POLICEANIMATIONS.POLICE_LEFT_ANIMATION;
        }
        if (current_track_mode == PLAYERTRACKMODE.CENTER && previous_track_mode == PLAYERTRACKMODE.RIGHT)
        {
            policeanimationmode = POLICEANIMATIONS.POLICE_LEFT_ANIMATION;

        }
        if (current_track_mode == PLAYERTRACKMODE.CENTER && previous_track_mode == PLAYERTRACKMODE.LEFT)
        {
            policeanimationmode = POLICEANIMATIONS.POLICE_RIGHT_ANIMATION;

        }
    }
    /// <summary>
    /// Resets the slide.
    /// </summary>
    private void ResetSlide()
    {
        // A slide lasts 0.8 seconds of accumulated frame time, about 48 frames at 60 fps; while
        // isSlide is set the run methods do not overwrite the slide animation.
        if (isSlide)
        {
            current_animation_time += Time.deltaTime;
            if (current_animation_time > 0.8f)
            {
                current_animation_time = 0;
                isSlide = false;
            }
        }
    }
    /// <summary>
    /// Run this instance.
    /// </summary>
    public void Run()
    {
        // Running keeps the camera at min_distance; Fly switches it to max_distance.
        GameController.instance.playercamera.GameCameraSettings.Distance = min_distance;
        ResetSlide();
        // IsMove runs before the swipe check so a lane change that finished last frame is settled
        // before a new swipe starts the next one.
        show_move = IsMove;
        // UP and DOWN also pass this test, so getFinalPointbyMode runs for them too; the lane
        // stays the same and the x it returns is zeroed just below.
        if (IsKeyPressed)
        {
            direct_vec = getFinalPointbyMode();
            PlayerAnimationModeSet();
        }
        // With no lane change pending there is no sideways motion, and in the center lane x is
        // pinned to startPosition.x so small drift cannot build up.
        if (previous_track_mode == current_track_mode)
        {
            direct_vec = new Vector3(0, direct_vec.y, direct_vec.z);
            if (previous_track_mode == PLAYERTRACKMODE.CENTER && current_track_mode == PLAYERTRACKMODE.CENTER)
                player_controller.transform.position = new Vector3(startPosition.x, player_controller.transform.position.y, player_controller.transform.position.z);
        }
        if (player_controller.isGrounded)
        {
            // On the ground sideways speed is 1.5 times the direction. Example with speed 10 and
            // direct_vec (1,0,1), assuming the character faces world +z: local (1.5,0,1) becomes
            // velocity (15,0,10).
            moveDirection = new Vector3(direct_vec.x* 1.5f, 0, direct_vec.z);
            if (swipezone == SWIPEZONE.DOWN)
            {
                // isSlide keeps the slide animation from being replaced by the run animation for
                // the next 0.8 seconds, see ResetSlide.
                isSlide = true;
                playeranimationmode = PLAYERANIMATIONS.SLIDE_ANIMATION;
            }
            // Converts the direction from the character's local axes to world axes before scaling
            // by speed.
            moveDirection = player_controller.transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            if (previous_track_mode == current_track_mode)
            {
                if (!isSlide)
                    playeranimationmode = PLAYERANIMATIONS.RUN_ANIMATION;
            }
            // A jump replaces the zero vertical speed with jumpSpeed, and gravity is taken off
            // later this same frame. With jumpSpeed 8 and gravity 23.5 the peak is about
            // 8²/(2·23.5) ≈ 1.36 units after about 0.34 s; with the 12 set by super shoes it is
            // about 3.06 units.
            if (swipezone == SWIPEZONE.UP)
            {
                moveDirection.y = jumpSpeed;
                playeranimationmode = PLAYERANIMATIONS.JUMP_ANIMATION;
            }
        }
        else
        {
            // In the air, velocity is rebuilt only when a swipe arrives; otherwise last frame's
            // moveDirection carries on, including its growing downward speed.
            if (previous_track_mode == current_track_mode)
                direct_vec = new Vector3(0, direct_vec.y, direct_vec.z);
            if (IsKeyPressed)
            {
				// A DOWN swipe in the air sets a downward speed equal to speed, e.g. -10 per
				// second at speed 10, to drop quickly; a sideways swipe uses twice the lane
				// direction and resets vertical speed to 0.
				if (swipezone == SWIPEZONE.DOWN) {
					moveDirection = new Vector3 (0, -1, direct_vec.z);
				} else {
					moveDirection = new Vector3 (direct_vec.x*2, 0, direct_vec.z);
				}
                moveDirection = player_controller.transform.TransformDirection(moveDirection);
                moveDirection *= speed;
            }
        }
        // This second zeroing also covers velocity carried over from an earlier frame, so a
        // finished lane change stops sideways drift even in mid-air.
        if (current_track_mode == previous_track_mode)
            moveDirection = new Vector3(0, moveDirection.y, moveDirection.z);

        // Gravity is subtracted every frame, on the ground too; the small downward push keeps the
        // controller touching the ground, which CharacterController.isGrounded relies on.
        moveDirection.y -= gravity * Time.deltaTime;
        // CharacterController.Move takes a displacement, so the per-second velocity is scaled by
        // the frame time.
        player_controller.Move(moveDirection* Time.deltaTime);
    }
    /// <summary>
    /// Hoverboards the animation state.
    /// </summary>
    private void HoverAnimationState()
    {
        // Every branch assigns the same board pose; when both lanes are CENTER nothing is assigned
        // and the current animation stays.
        if (current_track_mode == PLAYERTRACKMODE.RIGHT)
        {
            playeranimationmode = PLAYERANIMATIONS.BOARD_POSE_IDLE;
        }
        if (current_track_mode == PLAYERTRACKMODE.LEFT)
        {
            playeranimationmode = PLAYERANIMATIONS.BOARD_POSE_IDLE;
        }
        if (current_track_mode == PLAYERTRACKMODE.CENTER && previous_track_mode == PLAYERTRACKMODE.RIGHT)
        {
            playeranimationmode = PLAYERANIMATIONS.BOARD_POSE_IDLE;

        }
        if (current_track_mode == PLAYERTRACKMODE.CENTER && previous_track_mode == PLAYERTRACKMODE.LEFT)
        {
            playeranimationmode = PLAYERANIMATIONS.BOARD_POSE_IDLE;

        }
    }

	
    /// <summary>
    /// Hoverboards the run.
    /// </summary>
    public void HoverboardRun()
    {
        // Same movement as Run, but with board animations and a sideways factor of 1.5 instead of
        // 2 for mid-air swipes.
        GameController.instance.playercamera.GameCameraSettings.Distance = min_distance;

        ResetSlide();
        show_move = IsMove;
        if (IsKeyPressed)
        {
            direct_vec = getFinalPointbyMode();
            HoverAnimationState();
        }
        if (previous_track_mode == current_track_mode)
        {
            direct_vec = new Vector3(0, direct_vec.y, direct_vec.z);
            if (previous_track_mode == PLAYERTRACKMODE.CENTER && current_track_mode == PLAYERTRACKMODE.CENTER)
                player_controller.transform.position = new Vector3(startPosition.x, player_controller.transform.position.y, player_controller.transform.position.z);
        }
        if (player_controller.isGrounded)
        {
            moveDirection = new Vector3(direct_vec.x * 1.5f, 0, direct_vec.z);
            if (swipezone == SWIPEZONE.DOWN)
            {
                isSlide = true;
                playeranimationmode = PLAYERANIMATIONS.SLIDE_ANIMATION;

            }
            moveDirection = player_controller.transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            if (previous_track_mode == current_track_mode)
            {
                if (!isSlide)
                    playeranimationmode = PLAYERANIMATIONS.BOARD_POSE_IDLE;
            }
            if (swipezone == SWIPEZONE.UP)
            {
                moveDirection.y = jumpSpeed;
                // Jumping on the board plays the stunt pose instead of the normal jump.
                playeranimationmode = PLAYERANIMATIONS.BOARD_POSE_STUNT;
            }
        }
        else
        {
            if (previous_track_mode == current_track_mode)
                direct_vec = new Vector3(0, direct_vec.y, direct_vec.z);
            if (IsKeyPressed)
            {
				if (swipezone == SWIPEZONE.DOWN) {
					moveDirection = new Vector3 (0, -1, direct_vec.z);
				} else {
					// Mid-air sideways swipes on the board use 1.5 times the direction, where Run
					// uses 2.
					moveDirection = new Vector3 (direct_vec.x * 1.5f, 0, direct_vec.z);
				}
                moveDirection = player_controller.transform.TransformDirection(moveDirection);
                moveDirection *= speed;
            }
        }
        if (current_track_mode == previous_track_mode)
            moveDirection = new Vector3(0, moveDirection.y, moveDirection.z);

        moveDirection.y -= gravity * Time.deltaTime;
        player_controller.Move(moveDirection * Time.deltaTime);
    }
    /// <summary>
    /// Magnets the run.
    /// </summary>
    public void MagnetRun()
    {
        // Same movement as HoverboardRun, with magnet animations chosen by MagnetAnimationModeSet.
        GameController.instance.playercamera.GameCameraSettings.Distance = min_distance;
        ResetSlide();
        show_move = IsMove;
        if (IsKeyPressed)
        {
            direct_vec = getFinalPointbyMode();
            MagnetAnimationModeSet();
        }
        if (previous_track_mode == current_track_mode)
        {
            direct_vec = new Vector3(0, direct_vec.y, direct_vec.z);
            if (previous_track_mode == PLAYERTRACKMODE.CENTER && current_track_mode == PLAYERTRACKMODE.CENTER)
                player_controller.transform.position = new Vector3(startPosition.x, player_controller.transform.position.y, player_controller.transform.position.z);
        }
        if (player_controller.isGrounded)
        {
            moveDirection = new Vector3(direct_vec.x * 1.5f, 0, direct_vec.z);
            if (swipezone == SWIPEZONE.DOWN)
            {
                isSlide = true;
                // Sliding while the magnet is active uses the magnet slide animation.
                playeranimationmode = PLAYERANIMATIONS.SLIDE_MAGNET_ANIMAATION;               

            }
            moveDirection = player_controller.transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            if (previous_track_mode == current_track_mode)
            {
                if (!isSlide)
                    playeranimationmode = PLAYERANIMATIONS.RUN_MAGNET;
            }
            if (swipezone == SWIPEZONE.UP)
            {
                moveDirection.y = jumpSpeed;
                // A jump during magnet mode plays JUMP_SHOE_ANIMATION.
                playeranimationmode = PLAYERANIMATIONS.JUMP_SHOE_ANIMATION;
            }
        }
        else
        {
            if (previous_track_mode == current_track_mode)
                direct_vec = new Vector3(0, direct_vec.y, direct_vec.z);
            if (IsKeyPressed)
            {
				if (swipezone == SWIPEZONE.DOWN) {
					moveDirection = new Vector3 (0, -1, direct_vec.z);
				} else {
					moveDirection = new Vector3 (direct_vec.x * 1.5f, 0, direct_vec.z);
				}
                moveDirection = player_controller.transform.TransformDirection(moveDirection);
                moveDirection *= speed;
            }
        }
        if (current_track_mode == previous_track_mode)
            moveDirection = new Vector3(0, moveDirection.y, moveDirection.z);

        moveDirection.y -= gravity * Time.deltaTime;
        player_controller.Move(moveDirection * Time.deltaTime);
    }
    /// <summary>
    /// Magnets the animation mode set.
    /// </summary>
    private void MagnetAnimationModeSet()
    {
        // Picks the player animation from the direction of travel: right lane or center-from-left
        // gives RIGHT_MAGNET_ANIMATION, left lane or center-from-right gives
        // LEFT_MAGNET_ANIMATION.
        if (current_track_mode == PLAYERTRACKMODE.RIGHT)
        {
            playeranimationmode = PLAYERANIMATIONS.RIGHT_MAGNET_ANIMATION;
        }
        if (current_track_mode == PLAYERTRACKMODE.LEFT)
        {
            playeranimationmode = PLAYERANIMATIONS.LEFT_MAGNET_ANIMATION;
        }
        if (current_track_mode == PLAYERTRACKMODE.CENTER && previous_track_mode == PLAYERTRACKMODE.RIGHT)
        {
            playeranimationmode = PLAYERANIMATIONS.LEFT_MAGNET_ANIMATION;

        }
        if (current_track_mode == PLAYERTRACKMODE.CENTER && previous_track_mode == PLAYERTRACKMODE.LEFT)
        {
            playeranimationmode = PLAYERANIMATIONS.RIGHT_MAGNET_ANIMATION;

        }
    }
    /// <summary>
    /// Sneakers the run.
    /// </summary>
    public void SneakerRun()
    {
        // Same movement as MagnetRun, with shoe animations; the higher jump comes from the
        // jumpSpeed of 12 set when super shoes are picked up.
        GameController.instance.playercamera.GameCameraSettings.Distance = min_distance;
        ResetSlide();
        show_move = IsMove;
        if (IsKeyPressed)
        {
            direct_vec = getFinalPointbyMode();
            SneakerAnimationModeSet();
        }
        if (previous_track_mode == current_track_mode)
        {
            direct_vec = new Vector3(0, direct_vec.y, direct_vec.z);
            if (previous_track_mode == PLAYERTRACKMODE.CENTER && current_track_mode == PLAYERTRACKMODE.CENTER)
                player_controller.transform.position = new Vector3(startPosition.x, player_controller.transform.position.y, player_controller.transform.position.z);
        }
        if (player_controller.isGrounded)
        {
            moveDirection = new Vector3(direct_vec.x * 1.5f, 0, direct_vec.z);
            if (swipezone == SWIPEZONE.DOWN)
            {
                isSlide = true;
                playeranimationmode = PLAYERANIMATIONS.SLIDE_ANIMATION;                
            }
            moveDirection = player_controller.transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            if (previous_track_mode == current_track_mode)
            {
                // Steady running in shoe mode plays RUN_SHOE_ANIMATION unless a slide is in
                // progress.
                if (!isSlide)
                    playeranimationmode = PLAYERANIMATIONS.RUN_SHOE_ANIMATION;
            }
            if (swipezone == SWIPEZONE.UP)
            {
                moveDirection.y = jumpSpeed;
                playeranimationmode = PLAYERANIMATIONS.JUMP_SHOE_ANIMATION;
            }
        }
        else
        {
            if (previous_track_mode == current_track_mode)
                direct_vec = new Vector3(0, direct_vec.y, direct_vec.z);
            if (IsKeyPressed)
            {
				if (swipezone == SWIPEZONE.DOWN) {
					moveDirection = new Vector3 (0, -1, direct_vec.z);
				} else {
					moveDirection = new Vector3 (direct_vec.x * 1.5f, 0, direct_vec.z);
				}

                moveDirection = player_controller.transform.TransformDirection(moveDirection);
                moveDirection *= speed;
            }
        }
        if (current_track_mode == previous_track_mode)
            moveDirection = new Vector3(0, moveDirection.y, moveDirection.z);

        moveDirection.y -= gravity * Time.deltaTime;
        player_controller.Move(moveDirection * Time.deltaTime);
    }
    /// <summary>
    /// Agains the reset position.
    /// </summary>
    private void AgainResetPosition()
    {
        // Snaps x onto an exact lane, and the order of the three checks decides the result. Left
        // of start goes to _targetPoint.x; a previous lane of CENTER then overrides that with
        // startPosition.x; and only a position still right of start goes to _targetPoint.z.
        // Example: start x 2, player at 1.9 with previous CENTER: first 0.65, then 2, and the last
        // test 2 > 2 fails, so x stays 2.
        if (player_controller.transform.position.x < startPosition.x)
            player_controller.transform.position = new Vector3(_targetPoint.x, player_controller.transform.position.y, player_controller.transform.position.z);
        if (previous_track_mode == PLAYERTRACKMODE.CENTER)
        {
            player_controller.transform.position = new Vector3(startPosition.x, player_controller.transform.position.y, player_controller.transform.position.z);
        }
        if (player_controller.transform.position.x > startPosition.x)
            player_controller.transform.position = new Vector3(_targetPoint.z, player_controller.transform.position.y, player_controller.transform.position.z);
    }
    /// <summary>
    /// Animates the coin.
    /// </summary>
    public void AnimateCoin()
    {
        // While isAnimateCoin is set the coin effect is shown and its scale eased toward zero by a
        // factor of deltaTime·4 each frame. At 50 fps that is 8 percent per frame, 1 to 0.92 to
        // about 0.85, so it nears zero without ever reaching it. coin_timer keeps accumulating and
        // is not reset here.
        if (isAnimateCoin)
        {
            coin_effect.SetActive(true);
            coin_timer += Time.deltaTime;
			if (coin_effect != null)
                coin_effect.transform.localScale = Vector3.Lerp(coin_effect.transform.localScale, Vector3.zero, Time.deltaTime * 4);
        }
    }

    /// <summary>
    /// Jump this instance.
    /// </summary>
    public void Jump()
    {

    }
    /// <summary>
    /// Death this instance.
    /// </summary>
    public void Death()
    {

    }
   /// <summary>
   /// Fly this instance.
   /// </summary>
    public void Fly()
    {
        // IsMove still settles lane changes while flying; Fly has no sideways zeroing of its own
        // and relies on IsMove clearing direct_vec.x.
        show_move = IsMove;
        if (IsKeyPressed)
        {
            
            direct_vec = getFinalPointbyMode();
        }
        // Take-off runs while grounded and below y 2. Position is set straight to y 2.1 rather
        // than moved with Move, so on the next frame the y < 2 test fails and the cruise branch
        // takes over.
        if (player_controller.isGrounded && player_controller.transform.position.y < 2)
        {
                ground_fly_pos = player_controller.transform.position.y;
                moveDirection=   new Vector3(direct_vec.x, 2, direct_vec.z);
                moveDirection = player_controller.transform.TransformDirection(moveDirection);
                moveDirection *= speed;
                if (swipezone == SWIPEZONE.UP)
                {
                    moveDirection.y = jumpSpeed;
                }
                airblock = false;
                player_controller.transform.position = new Vector3(player_controller.transform.position.x,2.1f, player_controller.transform.position.z);
        }
        else
        {

            // Cruising has no gravity term, so altitude holds, and forward speed is tripled. With
            // speed 10 and direction (0,0,1) that is 30 units per second against 10 when running;
            // sideways moves use twice the direction.
            playeranimationmode = PLAYERANIMATIONS.NONE;
            moveDirection = new Vector3(direct_vec.x*2, 0, direct_vec.z*3);
            moveDirection = player_controller.transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            player_controller.Move(moveDirection * Time.deltaTime);
            // The air-coin draw event is sent on every cruise frame.
            EventSender.SendEvent(GameController.instance.aircoin_draw);
        }
        // Flying pulls the camera back to max_distance and sets its height damping to 10.
        GameController.instance.playercamera.GameCameraSettings.Distance = max_distance;
        GameController.instance.playercamera.GameCameraSettings.HeightDamping = 10;

    }
    /// <summary>
    /// Longs the jump.
    /// </summary>
    public void LongJump()
    {

    }
    /// <summary>
    /// Resets the position.
    /// </summary>
    public void ResetPosition()
    {
    }
    /// <summary>
    /// Players the animation.
    /// </summary>
    public void PlayerAnimation()
    {


    }
   /// <summary>
   /// Powerups the operations.
   /// </summary>
    public void PowerupOperations(GameProp prop)
    {
        // A null prop is ignored; power_up_distance is the distance to the prop's transform in
        // world units.
        if (prop != null)
        {
            power_up_distance = Vector3.Distance(player_controller.transform.position, prop.transform.position);
            if (prop.prop_type == PROP_TYPES.POWERUP)
            {
				
                // A prop whose name contains "Mystery" is collected within 2 units, independent of
                // its poweerup value and of the 1-unit switch below, so both blocks can act on the
                // same prop in one call.
                if(prop.transform.name.Contains("Mystery"))
                {
                    if(power_up_distance < 2)
                    {
                        currentPowerup = POWERUP.MYSTERY_BOX;
                        GameController.instance.profile.player_mystery_box++;
                        _state_timer = 0;
                        player_mode = PLAYERMOVEMODE.RUN;
                        prop.bodycollider.enabled = false;
                        // The collider is disabled first because Object.Destroy only takes effect
                        // at the end of the frame; disabling it stops further collisions this
                        // frame.
                        UnityEngine.Object.Destroy(prop.bodycollider.gameObject);
                    }
                }
                // Typed power-ups are collected only within 1 unit. Every pickup sets _state_timer
                // to 0, so collecting a power-up while one is running restarts its countdown.
                if (power_up_distance < 1)
                {
                    switch (prop.poweerup)
                    {
                        // The jetpack enters FLY and pushes the jetpack animation immediately,
                        // swaps the run sound for the fly sound and starts the screen blink.
                        case POWERUP.JETPACK:
                            currentPowerup = POWERUP.JETPACK;
                            _state_timer = 0;
                            GameController.instance.powerUpImage.GetComponent<Image>().sprite = GameController.instance.jetPackImage;
                            // The power-up indicator starts empty with fillAmount 0.
                            GameController.instance.powerUpImage.GetComponent<Image>().fillAmount = 0;
                            GameController.instance.powerUpImage.gameObject.SetActive(true);
                            GameController.instance.waterFillImage.gameObject.SetActive(true);
                            player_mode = PLAYERMOVEMODE.FLY;
                            playeranimationmode = PLAYERANIMATIONS.JET_PACK_ANIMATION;
                            playeranimationcontroller.PlayerAnimationUpdate();
                            prop.bodycollider.enabled = false;
                            UnityEngine.Object.Destroy(prop.bodycollider.gameObject);
                            SoundScript.instance.PlayflySound(true);
                            SoundScript.instance.PlayRunSound(false);
                            GameController.instance.screenblinkeffect.SetActive(true);
                            GameController.instance.StopFullScreenEffect();
							GameController.instance.jetpackeffect.SetActive(true);
                            break;
                        // The magnet enters MAGNET mode and shows the magnet sprite on the
                        // indicator.
                        case POWERUP.COIN_MAGNET:
                            currentPowerup = POWERUP.COIN_MAGNET;
                            _state_timer = 0;
                            if(!magnet.activeSelf)
                            magnet.SetActive(true);
                            GameController.instance.powerUpImage.GetComponent<Image>().sprite = GameController.instance.magnetImage;
                            GameController.instance.powerUpImage.GetComponent<Image>().fillAmount = 0;
                            GameController.instance.powerUpImage.gameObject.SetActive(true);
                            GameController.instance.waterFillImage.gameObject.SetActive(true);
                            player_mode = PLAYERMOVEMODE.MAGNET;
                            prop.bodycollider.enabled = false;
                            UnityEngine.Object.Destroy(prop.bodycollider.gameObject);
                           
                            break;
                        // A long jump only records the power-up and resets the timer; player_mode
                        // is not changed here.
                        case POWERUP.LONG_JUMP:
                            currentPowerup = POWERUP.LONG_JUMP;
                            _state_timer = 0;
                            break;
                        // A typed mystery box adds to the profile's count and consumes the prop
                        // without changing player_mode.
                        case POWERUP.MYSTERY_BOX:
                            _state_timer = 0;
                            GameController.instance.profile.player_mystery_box++;
                            Debug.Log("Game Controller mystery box nullables is " + GameController.instance.profile.player_mystery_box);
                            prop.bodycollider.enabled = false;
                            UnityEngine.Object.Destroy(prop.bodycollider.gameObject);
                            currentPowerup = POWERUP.MYSTERY_BOX;
                            break;
                    case POWERUP.SUPER_SHOES:
                            _state_timer = 0;
                            GameController.instance.powerUpImage.GetComponent<Image>().sprite = GameController.instance.superShoesImage;
                            GameController.instance.powerUpImage.GetComponent<Image>().fillAmount = 0;
                            GameController.instance.powerUpImage.gameObject.SetActive(true);
							GameController.instance.waterFillImage.gameObject.SetActive(true);
                            // Raises jump speed to 12 for the SNEAKERPEAK period; ResetRunMode or
                            // the shoe timeout puts it back to 7.5.
                            jumpSpeed = 12;
                            player_mode = PLAYERMOVEMODE.SNEAKERPEAK;
                            prop.bodycollider.enabled = false;
                            UnityEngine.Object.Destroy(prop.bodycollider.gameObject);
                        currentPowerup = POWERUP.SUPER_SHOES;
                        break;

                    }

                    
                }
            }
        }


    }
    /// <summary>
    /// Magnets the coin operation.
    /// </summary>
    public void MagnetCoinOperation()
    {
        

    }
    /// <summary>
    /// Obstacles the operations.
    /// </summary>
    public void ObstacleOperations(GameProp prop)
    {
        if (prop != null)
        {
            // obstacle_prop_distance is measured from the character to the prop's transform; each
            // obstacle type below compares it with the prop's deathdistance and safedistance.
            obstacle_prop_distance = Vector3.Distance(player_controller.transform.position,prop.transform.position);
            if(prop.prop_type==PROP_TYPES.OBSTACLE)
            {
                // A DOWN obstacle is dodged by a DOWN swipe made while the distance is between
                // deathdistance and safedistance; that disables the prop's Collider and clears the
                // death flag. The swipe only counts on the frame it is read.
                if(prop.obstacle_type==OBSTACLE_TYPE.DOWN)
                {
                    if (obstacle_prop_distance > prop.deathdistance && obstacle_prop_distance < prop.safedistance)
                    {

                        if (swipezone==SWIPEZONE.DOWN)
                        {
                            isCharacterDeath = false;
                            prop.GetComponent<Collider>().enabled = false;
                        }
                    }
                    // Inside deathdistance with the body collider still enabled, the hit is
                    // resolved by mode: the hoverboard absorbs it, AIRTOGROUND passes through, and
                    // any other mode dies.
                    if (obstacle_prop_distance <= prop.deathdistance && prop.bodycollider.enabled == true)
                    {
						if (GameController.instance.playercontroller.player_mode != PLAYERMOVEMODE.HOVERBOARD)
                        {
							
							// During the landing grace period the obstacle's body collider is
							// switched off so it cannot trigger again, and no death is recorded.
							if (GameController.instance.playercontroller.player_mode == PLAYERMOVEMODE.AIRTOGROUND)
                            {
                                prop.bodycollider.enabled = false;
                                return;
                            }
                            SoundScript.instance.PlayObstacleCollisionSound();
                            SoundScript.instance.PlayRunSound(false);
                            // On death the profile is saved, the score is sent through Invite_FR
                            // when FB.IsLoggedIn, and the obstacle is kept in currentprop.
                            isCharacterDeath = true;
                            GameController.instance.profile.SavePlayerProfile();
                            if (FB.IsLoggedIn)
                            {
                                Invite_FR.instance.SetScore();
                            }
                            currentprop = prop;
                        }
                        else
                        {
                            // On the hoverboard the hit costs the board: screen blink, mode back
                            // to RUN, and the body collider disabled so the same obstacle does not
                            // hit again.
                            GameController.instance.screenblinkeffect.SetActive(true);
                            GameController.instance.StopFullScreenEffect();
                            GameController.instance.playercontroller.player_mode = PLAYERMOVEMODE.RUN;
                            prop.bodycollider.enabled = false;
                            GameController.instance.StopFullScreenEffect();
                        }
                        
                    }

                }
                // A JUMP obstacle is dodged by an UP swipe inside the window between deathdistance
                // and safedistance.
                if (prop.obstacle_type==OBSTACLE_TYPE.JUMP)
                {
                    if (obstacle_prop_distance > prop.deathdistance && obstacle_prop_distance < prop.safedistance)
                    {
                        if(swipezone == SWIPEZONE.UP)
                        {
                            prop.GetComponent<Collider>().enabled = false;
                            isCharacterDeath = false;
                        }
                    }
                    // The board check runs before the death check; when the distance is under both
                    // 0.85 and deathdistance, disabling bodycollider here makes the death test
                    // below fail for this call.
                    if (GameController.instance.playercontroller.player_mode == PLAYERMOVEMODE.HOVERBOARD)
                    {
                        if (obstacle_prop_distance < 0.85f)
                        {
                            prop.bodycollider.enabled = false;
                            GameController.instance.screenblinkeffect.SetActive(true);
                            GameController.instance.StopFullScreenEffect();
                            GameController.instance.playercontroller.player_mode = PLAYERMOVEMODE.RUN;
                            GameController.instance.StopFullScreenEffect();
                        }
                    }
                    // Outside AIRTOGROUND, reaching deathdistance with the body collider enabled
                    // records a death and plays the collision sound.
                    if (obstacle_prop_distance <= prop.deathdistance&&prop.bodycollider.enabled==true)
                    {
                        if (GameController.instance.playercontroller.player_mode == PLAYERMOVEMODE.AIRTOGROUND)
                        {
                            prop.bodycollider.enabled = false;
                            return;
                        }
                        isCharacterDeath = true;
                        GameController.instance.profile.SavePlayerProfile();
                        if (FB.IsLoggedIn)
                        {
                            Invite_FR.instance.SetScore();
                        }
                        SoundScript.instance.PlayObstacleCollisionSound();
                        SoundScript.instance.PlayRunSound(false);
                        currentprop = prop;
                    }
                }
                // A RIGHT obstacle is dodged by either an UP or a DOWN swipe inside the window;
                // otherwise it follows the same board and death rules as JUMP.
                if (prop.obstacle_type == OBSTACLE_TYPE.RIGHT)
                {
                    if (obstacle_prop_distance > prop.deathdistance && obstacle_prop_distance < prop.safedistance)
                    {
                        if (swipezone== SWIPEZONE.UP || swipezone == SWIPEZONE.DOWN)
                        {
                            prop.GetComponent<Collider>().enabled = false;
                            isCharacterDeath = false;
                        }
                    }
                    if (GameController.instance.playercontroller.player_mode == PLAYERMOVEMODE.HOVERBOARD)
                    {
                        if (obstacle_prop_distance < 0.85f)
                        {
                            prop.bodycollider.enabled = false;
                            GameController.instance.screenblinkeffect.SetActive(true);
                            GameController.instance.StopFullScreenEffect();
                            GameController.instance.playercontroller.player_mode = PLAYERMOVEMODE.RUN;
                            GameController.instance.StopFullScreenEffect();
                        }
                    }
                    if (obstacle_prop_distance <= prop.deathdistance && prop.bodycollider.enabled == true)
                    {
                        if (GameController.instance.playercontroller.player_mode == PLAYERMOVEMODE.AIRTOGROUND )
                        {
                            prop.bodycollider.enabled = false;
                            return;
                        }
                        isCharacterDeath = true;
                        GameController.instance.profile.SavePlayerProfile();
                        if (FB.IsLoggedIn)
                        {
                            Invite_FR.instance.SetScore();
                        }
                        SoundScript.instance.PlayObstacleCollisionSound();
                        SoundScript.instance.PlayRunSound(false);
                        currentprop = prop;
                    }
                }
                // A LEFT obstacle is handled exactly like RIGHT: UP or DOWN dodges, the board
                // absorbs hits under 0.85, and AIRTOGROUND passes through.
                if (prop.obstacle_type == OBSTACLE_TYPE.LEFT)
                {
                    if (obstacle_prop_distance > prop.deathdistance && obstacle_prop_distance < prop.safedistance)
                    {
                        if (swipezone == SWIPEZONE.UP || swipezone == SWIPEZONE.DOWN)
                        {
                            prop.GetComponent<Collider>().enabled = false;
                            isCharacterDeath = false;
                        }
                    }
                    if (GameController.instance.playercontroller.player_mode == PLAYERMOVEMODE.HOVERBOARD)
                    {
                        if (obstacle_prop_distance < 0.85f)
                        {
                            prop.bodycollider.enabled = false;
                            GameController.instance.screenblinkeffect.SetActive(true);
                            GameController.instance.StopFullScreenEffect();
                            GameController.instance.playercontroller.player_mode = PLAYERMOVEMODE.RUN;
                            GameController.instance.StopFullScreenEffect();
                        }
                    }
                    if (obstacle_prop_distance <= prop.deathdistance&&prop.bodycollider.enabled==true)
                    {
                        if (GameController.instance.playercontroller.player_mode == PLAYERMOVEMODE.AIRTOGROUND && prop.bodycollider.enabled == true)
                        {
                            prop.bodycollider.enabled = false;
                            return;
                        }
                        isCharacterDeath = true;
                        GameController.instance.profile.SavePlayerProfile();
                        if (FB.IsLoggedIn)
                        {
                            Invite_FR.instance.SetScore();
                        }
                        SoundScript.instance.PlayObstacleCollisionSound();
                        SoundScript.instance.PlayRunSound(false);
                        currentprop = prop;
                    }
                }
                // A DOWN_JUMP obstacle accepts either an UP or a DOWN swipe as a dodge and uses
                // the same board and death rules as the types above.
                if (prop.obstacle_type == OBSTACLE_TYPE.DOWN_JUMP)
                {
                    if (obstacle_prop_distance > prop.deathdistance && obstacle_prop_distance < prop.safedistance)
                    {

                        if (swipezone == SWIPEZONE.UP || swipezone == SWIPEZONE.DOWN)
                        {
                            prop.GetComponent<Collider>().enabled = false;
                            isCharacterDeath = false;
                        }
                    }
                    if (GameController.instance.playercontroller.player_mode == PLAYERMOVEMODE.HOVERBOARD)
                    {
                        if (obstacle_prop_distance < 0.85f)
                        {
                            prop.bodycollider.enabled = false;
                            GameController.instance.screenblinkeffect.SetActive(true);
                            GameController.instance.StopFullScreenEffect();
                            GameController.instance.playercontroller.player_mode = PLAYERMOVEMODE.RUN;
                            GameController.instance.StopFullScreenEffect();
                        }
                    }
                    if (obstacle_prop_distance <= prop.deathdistance && prop.bodycollider.enabled == true)
                    {
                        if (GameController.instance.playercontroller.player_mode == PLAYERMOVEMODE.AIRTOGROUND)
                        {
                            prop.bodycollider.enabled = false;
                            return;
                        }
                        isCharacterDeath = true;
                        GameController.instance.profile.SavePlayerProfile();
                        if (FB.IsLoggedIn)
                        {
                            Invite_FR.instance.SetScore();
                        }
                        SoundScript.instance.PlayObstacleCollisionSound();
                        SoundScript.instance.PlayRunSound(false);
                        currentprop = prop;
                    }
                }

                // Untyped props count only as vehicles, matched by name and tested against their
                // box bounds; other untyped props cause no hit here.
                if (prop.obstacle_type == OBSTACLE_TYPE.NONE)
                {
                    if (obstacle_prop_distance <= prop.deathdistance)
                    {
                        // The as-cast yields null for a non-box body collider, so such props are
                        // skipped.
                        BoxCollider b = prop.bodycollider as BoxCollider;
                         if (b != null)
                        {
                            if(prop.transform.name.Contains("Bus1") || prop.transform.name.Contains("Bus2") || prop.transform.name.Contains("OilTruck1") || prop.transform.name.Contains("OilTruck2") || prop.transform.name.Contains("Truck1") || prop.transform.name.Contains("Truck2")) 
                            {
                                Bounds bb = b.bounds;
                                // The character must be within 0.5 units of the vehicle's center
                                // in x, i.e. in its lane.
                                if (Mathf.Abs(player_controller.transform.position.x - bb.center.x) < 0.5f)
                                {
                                    // Only a hit below the roof counts: y must be under the top of
                                    // the bounds minus 0.25. Example: center y 1.5 and extents y
                                    // 1.5 put the top at 3 and the cut-off at 2.75, so y 2.9 is on
                                    // the roof and not a hit while y 1 is.
                                    if (player_controller.transform.position.y < (bb.center.y + bb.extents.y - 0.25f))
                                    {
                                        // On the hoverboard a vehicle hit costs the board, clears
                                        // the death flag and returns before any death handling.
                                        if (GameController.instance.playercontroller.player_mode == PLAYERMOVEMODE.HOVERBOARD )
                                        {
                                            prop.bodycollider.enabled = false;
                                            GameController.instance.screenblinkeffect.SetActive(true);
                                            GameController.instance.StopFullScreenEffect();
                                            GameController.instance.playercontroller.player_mode = PLAYERMOVEMODE.RUN;
                                            isCharacterDeath = false;
                                            
                                            return;
                                        }
                                        if (GameController.instance.playercontroller.player_mode != PLAYERMOVEMODE.HOVERBOARD)
                                        {
                                            // During the landing grace period the vehicle's body
                                            // collider is disabled and the hit ignored; in any
                                            // other mode a death is recorded as for typed
                                            // obstacles.
                                            if (GameController.instance.playercontroller.player_mode == PLAYERMOVEMODE.AIRTOGROUND)
                                            {
                                                prop.bodycollider.enabled = false;
                                                return;
                                            }
                                            isCharacterDeath = true;
                                            GameController.instance.profile.SavePlayerProfile();
                                            if (FB.IsLoggedIn)
                                            {
                                                Invite_FR.instance.SetScore();
                                            }
                                            SoundScript.instance.PlayObstacleCollisionSound();
                                            SoundScript.instance.PlayRunSound(false);
                                            currentprop = prop;
                                        }
                                    }
                                }
                               
                            }
                           
                        }
                    }
                }
            }

        }
    }
}
