/*
 * Handles each collision the player's character controller reports. It marks death on obstacles or
 * props named with Escape, and turns off the struck prop's collider while the player is above a
 * height threshold. Road hits set camera height damping from the road's parent name. A side hit on
 * a vehicle or wall snaps the player to a lane chosen from the controller's previous track mode.
 * All results are written into GameController.instance: the player controller's death flag,
 * current prop, track modes, swipe zone, x position and speed, and the side collision counter.
 */
using UnityEngine;
using System.Collections.Generic;
using TorlaVik;

public class PlayerHit : Base
{
    private Bounds playerbounds;
    public float sign_righ_left;
    bool isLeft;
    bool isRight;
    public List<string> tracks_high_speed;
    public PLAYERTRACKMODE lasttrackmode;
    
    [SerializeField]
    bool movetoright;

    [SerializeField]
    bool movetoleft;

    [SerializeField]
    bool movetocenter;

    [SerializeField]
    bool ishit;

    public float height_camera_speed = 10f;
    public float low_camera_speed = 1f;
    public string trackparentname;
    private float dt;
    private float target_x;

    /// <summary>
    /// Linear scan with exact, case-sensitive comparison; an empty list returns false, and "road"
    /// does not match "Road".
    /// </summary>
    public bool IsTrackMap (string trackname)
    {
	    for (int i = 0; i < tracks_high_speed.Count; i++) {
		    if (tracks_high_speed [i] == trackname)	{
			    return true;
		    }
	    }
	    return false;
    }
    protected override void Start()
    {
    }
    /// <summary>
    /// Unity can call this several times during one move, and the checks below are separate ifs, so
    /// one hit may trigger several of them.
    /// </summary>
    void OnControllerColliderHit (ControllerColliderHit prop)
    {
	    // Sets death directly, without recording a current prop.
	    if (prop.transform.name.Contains ("Escape")) {
		    GameController.instance.playercontroller.isCharacterDeath = true;
	    }
	    if (prop.transform.tag == "Obstacle")
	    {
		    // The death guard keeps currentprop on the first obstacle hit; later obstacle hits do
		    // not overwrite it.
		    if (GameController.instance.playercontroller != null && !GameController.instance.playercontroller.isCharacterDeath)
		    {
				    GameController.instance.playercontroller.currentprop = prop.gameObject.GetComponent<GameProp>();
				    GameController.instance.playercontroller.isCharacterDeath = true;
		    }
	    }
	    // Read before the collider is turned off below, as a disabled collider has empty bounds.
	    Bounds BounceBoxbounds = prop.collider.bounds;
	    // Applies only while player y is above -1.5 and only to props whose name has neither road
	    // nor Road, so the same prop stops reporting hits while road pieces keep their colliders.
	    if ((transform.position.y > -1.5f) && !prop.gameObject.name.Contains ("road") && !prop.gameObject.name.Contains ("Road")) {
		    prop.gameObject.GetComponent<Collider> ().enabled = false;
	    }
	    if (prop.transform.name.Contains ("Road")) {
		    trackparentname = prop.transform.parent.name;
		    // Listed tracks get height_camera_speed; other roads drop to low_camera_speed only
		    // when damping is already under 10. With the defaults, a damping of 10 left by a
		    // listed track stays 10 on an unlisted one.
		    if (IsTrackMap (trackparentname)) {
			    GameController.instance.playercamera.GameCameraSettings.HeightDamping = height_camera_speed;
		    } else {
			    if (GameController.instance.playercamera.GameCameraSettings.HeightDamping < 10) {
				    GameController.instance.playercamera.GameCameraSettings.HeightDamping = low_camera_speed;
			    }
		    }
	    }
        
	    // Substring matches, so Truck1 also matches names such as OilTruck1 or Truck10.
	    if (prop.transform.name.Contains ("Bus1") || prop.transform.name.Contains ("Bus2") || prop.transform.name.Contains ("OilTruck1") || prop.transform.name.Contains ("OilTruck2") || prop.transform.name.Contains ("Truck1") || prop.transform.name.Contains ("Opentruck") || prop.transform.name.Contains ("Truck2") || prop.transform.name.Contains ("wall")) {
		    ishit = true;
		    if (prop.transform.name.Contains ("Opentruck") && prop.gameObject.GetComponent<GameProp> () != null) {
			    GameProp prop1 = prop.gameObject.GetComponent<GameProp> ();
		    }
            
		    // Counts as a side hit only when player y is below the prop's top minus 0.5, using the
		    // bounds read earlier. Example: prop y 2 with extents.y 1.5 gives a threshold of 3, so
		    // player y 2.9 qualifies.
		    if (transform.position.y < (prop.transform.position.y + BounceBoxbounds.extents.y - 0.5f)) {
			    playerbounds = GetComponent<Collider> ().bounds;
			    // Positive when the player's right edge lies right of the prop's right edge.
			    sign_righ_left = playerbounds.center.x + playerbounds.extents.x - (BounceBoxbounds.center.x + BounceBoxbounds.extents.x);
			    lasttrackmode = GameController.instance.playercontroller.previous_track_mode;

			    // Previous mode RIGHT: x is taken from _targetPoint.z, current mode becomes RIGHT
			    // and previous becomes CENTER.
			    if (lasttrackmode == PLAYERTRACKMODE.RIGHT) {
				    movetoright = true;
				    movetoleft = false;
				    movetocenter = false;
				    isLeft = true;
				    isRight = false;
				    target_x = GameController.instance.playercontroller._targetPoint.z;
				    dt = 0;
				    GameController.instance.playercontroller.previous_track_mode = PLAYERTRACKMODE.CENTER;
				    GameController.instance.playercontroller.current_track_mode = PLAYERTRACKMODE.RIGHT;
				    GameController.instance.playercontroller.swipezone = SWIPEZONE.RIGHT;
				    // Only x changes; y and z are kept, so the move is an instant snap.
				    GameController.instance.playercontroller.player_controller.transform.position = new Vector3 (target_x, GameController.instance.playercontroller.player_controller.transform.position.y, GameController.instance.playercontroller.player_controller.transform.position.z);
				    GameController.instance.playercontroller.speed = 10;
				    // Resetting to NONE stops the LEFT and CENTER checks below from also running
				    // on this hit.
				    lasttrackmode = PLAYERTRACKMODE.NONE;
				    ishit = false;
				    // At most one branch runs per hit, so this adds one per handled side hit.
				    GameController.instance.side_collider_count += 1;
				    GameController.instance.playercontroller.currentprop = prop.gameObject.GetComponent<GameProp> ();
			    }
			    // Mirror of the RIGHT case, with x from _targetPoint.x.
			    if (lasttrackmode == PLAYERTRACKMODE.LEFT) {
				    movetoright = false;
				    movetoleft = true;
				    movetocenter = false;
				    isRight = true;
				    isLeft = false;
				    target_x = GameController.instance.playercontroller._targetPoint.x;
				    dt = 0;
				    GameController.instance.playercontroller.previous_track_mode = PLAYERTRACKMODE.CENTER;
				    GameController.instance.playercontroller.current_track_mode = PLAYERTRACKMODE.LEFT;
				    GameController.instance.playercontroller.swipezone = SWIPEZONE.LEFT;
				    GameController.instance.playercontroller.player_controller.transform.position = new Vector3 (target_x, GameController.instance.playercontroller.player_controller.transform.position.y, GameController.instance.playercontroller.player_controller.transform.position.z);
				    lasttrackmode = PLAYERTRACKMODE.NONE;
				    ishit = false;
				    GameController.instance.playercontroller.speed = 10;
				    GameController.instance.side_collider_count += 1;
				    GameController.instance.playercontroller.currentprop = prop.gameObject.GetComponent<GameProp> ();
			    }
			    // Snaps to the fixed x below and sets current mode CENTER and previous LEFT; no
			    // reset is needed since no check follows.
			    if (lasttrackmode == PLAYERTRACKMODE.CENTER) {
				    movetoright = false;
				    movetoleft = true;
				    movetocenter = true;
				    target_x = 2.841671f;
				    dt = 0;
				    GameController.instance.playercontroller.previous_track_mode = PLAYERTRACKMODE.LEFT;
				    GameController.instance.playercontroller.current_track_mode = PLAYERTRACKMODE.CENTER;
				    GameController.instance.playercontroller.swipezone = SWIPEZONE.LEFT;
				    GameController.instance.playercontroller.player_controller.transform.position = new Vector3 (target_x, GameController.instance.playercontroller.player_controller.transform.position.y, GameController.instance.playercontroller.player_controller.transform.position.z);
				    ishit = false;
				    GameController.instance.playercontroller.speed = 10;
				    GameController.instance.side_collider_count += 1;
				    GameController.instance.playercontroller.currentprop = prop.gameObject.GetComponent<GameProp> ();
			    }


			   
		    } else {
                 
		    }
	    }
    }
    protected override void OnEnable()
    {
    }

    protected override void OnDisable()
    {
    }
    protected override  void OnDestroy()
    {
    }
    
}
