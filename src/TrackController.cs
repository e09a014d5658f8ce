/*
 * Fills one track segment with pickups once it is enabled. OnEnable reads the tutorial flag from
 * PlayerPrefs. While the tutorial is unfinished it shows the Tutorial child. It then rebuilds
 * vehicle_points from the newObstaclesPoint child and, once the tutorial is done, queues Spawn.
 * SetTutorialMode repeats the same steps. Spawn runs a coroutine that walks the powerup points and
 * instantiates prefabs parented to this track. Start swaps Mystery powerups for the shared asset
 * and extends the vehicle list. OnDisable destroys the coin objects collected in coin_Objects.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class TrackController : Base, IDisposable{
	public List<Transform> obstacle_prefabs;
	public List<CoinSystem> coin_system;
	public List<Transform> powerup_prefabs;
	public List<Transform> vehicle_prefabs;

	public List<Transform> invisible_obstacles;
	public List<Transform> obstacle_points;
	public List<Transform> vehicle_points;
	public List<Transform> powerup_points;
	public List<Transform> invisible_points;
	public Transform vehiclepointsparent;

	public List<Transform> coin_Objects = new List<Transform> ();
	public List<GameObject> obstacles = new List<GameObject>();

	public Transform tunnelcenter;

	public GameObject start;
	public GameObject final;

	public Bounds renderbounds;

	public GameObject TutorialObject;

	private PRIORITYSET pset;

	/// <summary>
	/// Substrings matched against the parent object's name; any match sets isAvoidVehicles through
	/// IsTrackExist.
	/// </summary>
	public string[] fixplatforms = { "festapart3","festapart4", "surukereCityPart5", "Apapa3","IkejaPart2"};

	public string[] vehiclenames = { "Auto","Bus","Oil","Police","Truck","Van"};

	int maxcount = 3;

	bool isAvoidVehicles;

	public string avoidTrackName;

	float timer;
	bool process1;
	bool process2;
	bool process3;

	#region GAMEPLAY
	public void SetTutorialMode()
	{
		isAvoidVehicles = IsTrackExist (transform.parent.name);
		int tutorialcompleted = PlayerPrefs.GetInt ("TutorialCompleted", 0);
		if(tutorialcompleted==0 &&  transform.FindChild("Tutorial")!=null)
		{
			TutorialObject = transform.FindChild("Tutorial").gameObject;
			TutorialObject.SetActive (true);
		}

		if (transform.FindChild ("newObstaclesPoint") != null) {
			vehiclepointsparent = transform.FindChild ("newObstaclesPoint").transform;
		}


		// vehicle_points is replaced, not merged, so it ends up holding exactly the direct
		// children of newObstaclesPoint in hierarchy order.
		if (vehiclepointsparent != null) {
			vehicle_points.Clear ();
			foreach (Transform t in vehiclepointsparent) {
				vehicle_points.Add (t);
			}
		} 

		// Each call appends five more references to the same van; the list is not cleared first,
		// so calling this twice leaves ten.
		if (GameController.instance != null && GameController.instance.van!=null) {
			for (int i = 0; i < 5; i++) {
				vehicle_prefabs.Add (GameController.instance.van.transform);
			}
		} 

		// The short Invoke delay gives the rest of the frame's setup time to run before the
		// coroutine starts.
		if (tutorialcompleted == 1) {
			this.Invoke ("Spawn", 0.1f);
		}
	}
	#endregion
	// Use this for initialization
	protected override void Start () {
		// Render bounds are computed only for tracks whose parent name matched fixplatforms.
		if (isAvoidVehicles) {
			renderbounds = RunnerGame.Utils.getRenderBounds (transform.parent);
		}

		for (int i = 0; i < powerup_prefabs.Count; i++) {
			// Any prefab whose name contains "Mystery" is replaced in place with the shared
			// MysteryBox from GameAssets, keeping its slot and index.
			if (powerup_prefabs [i] != null && powerup_prefabs [i].name.Contains ("Mystery")) {
				powerup_prefabs [i] = GameAssets.instance.MysteryBox;
			}
		}

		// Only tracks that already list vehicles get the global vehicle prefabs appended, so an
		// empty list stays empty.
		if (vehicle_prefabs.Count > 0) {
			foreach (GameObject v in GameAssets.instance.vehicleprefabs) {
				vehicle_prefabs.Add (v.transform);
			}
		}
	}

	protected override void OnEnable()
	{
		isAvoidVehicles = IsTrackExist (transform.parent.name);
		int tutorialcompleted = PlayerPrefs.GetInt ("TutorialCompleted", 0);
		if (tutorialcompleted == 0 && transform.FindChild ("Tutorial") != null) {
			TutorialObject = transform.FindChild ("Tutorial").gameObject;
			TutorialObject.SetActive (true);
		}

		if (transform.FindChild ("newObstaclesPoint") != null) {
			vehiclepointsparent = transform.FindChild ("newObstaclesPoint").transform;
		}

		if (vehiclepointsparent != null) {
			vehicle_points.Clear ();
			foreach (Transform t in vehiclepointsparent) {
				vehicle_points.Add (t);
			}
		} 

		if (GameController.instance != null && GameController.instance.van!=null) {
			for (int i = 0; i < 5; i++) {
				vehicle_prefabs.Add (GameController.instance.van.transform);
			}
		}

		if (tutorialcompleted == 1) {
			this.Invoke ("Spawn", 0.1f);
		}
	}

	protected override void OnDisable()
	{
		// Destroys every tracked coin GameObject and then empties the list, so a later enable
		// starts with no stale references.
		for (int i = 0; i < coin_Objects.Count; i++) {
			if (coin_Objects [i] != null) {
				UnityEngine.Object.Destroy (coin_Objects [i].gameObject);
			}
		}
		coin_Objects.Clear ();
	}

	public void Dispose()
	{
		GC.SuppressFinalize (gameObject);
	}

	protected override void OnDestroy()
	{
		this.Dispose ();
	}

	/// <summary>
	/// Returns true when trackname contains any entry of names as a substring; an empty array gives
	/// false.
	/// </summary>
	public bool IsPropExist(string trackname,string[] names)
	{
		foreach (string name in names) {
			if (trackname.Contains (name))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Same substring test as IsPropExist, fixed to the fixplatforms list.
	/// </summary>
	public bool IsTrackExist(string trackname)
	{
		foreach (string name in fixplatforms) {
			if (trackname.Contains (name))
				return true;
		}
		return false;
	}
	public void Spawn()
	{
		StartCoroutine (WaitAndSpawnPrefabs ());
	}

	/// <summary>
	/// The first wait is one frame's duration. The obstacle loop instantiates nothing; it only
	/// waits that long for each non-null point while both obstacle lists are non-empty.
	/// </summary>
	IEnumerator WaitAndSpawnPrefabs(){
		
		yield return new WaitForSeconds (Time.deltaTime);
		int avoid_vehicle_count = 0;
		int vehic_obs = 0;
		for (int i = 0; i < obstacle_points.Count; i++) {
			int amount_1 = 2;
			if (isAvoidVehicles) {
				amount_1 = 1;
			}
			vehic_obs++;
			if (obstacle_points.Count > 0 && obstacle_prefabs.Count > 0 && obstacle_points[i]!=null) {
				yield return new WaitForSeconds (Time.deltaTime);
			}
		}
		for (int i = 0; i < powerup_points.Count; i++) {
			if (powerup_points.Count > 0 && powerup_points[i]!=null) {
				// Only points at index 0, 3, 6 and so on spawn anything, but every non-null point
				// still waits two frames' time.
				if (i % 3 == 0) {
					Transform pup = null;
					Listeners.instance.powerupcomingcount++;
					// The shared counter runs across all tracks. When it reaches 20, the next
					// increment makes it 21 and that spawn becomes the key prefab, after which the
					// counter resets to 0.
					if (Listeners.instance.powerupcomingcount > 20) {
						Listeners.instance.powerupcomingcount = 0;
						pup = Instantiate (GameAssets.instance.keyprefab.transform, powerup_points [i].position, Quaternion.identity) as Transform;
						pup.parent = this.transform;
					} else {
						// Random.Range with int bounds excludes the upper bound, so any index of
						// powerup_prefabs can be chosen.
						pup = Instantiate (powerup_prefabs [UnityEngine.Random.Range (0, powerup_prefabs.Count)], powerup_points [i].position, Quaternion.identity) as Transform;
						pup.parent = this.transform;
					}
				}
				yield return new WaitForSeconds (Time.deltaTime * 2);
			}
		}
	}
	/// <summary>
	/// True when some non-null transform lies within range of obj and within 1 unit of it on x. For
	/// example, distance 3 with range 5 and x gap 0.5 gives true.
	/// </summary>
	bool IsPointExist_X(GameObject obj,List<Transform> locobjects,float range)
	{
		for (int i = 0; i < locobjects.Count; i++) {
			if (locobjects [i] != null && Vector3.Distance (locobjects [i].transform.position, obj.transform.position) < range) {
				if (Mathf.Abs(locobjects [i].transform.position.x-obj.transform.position.x)<1) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Same test on GameObjects with a wider x tolerance of 4 units.
	/// </summary>
	bool IsPointExist(GameObject obj,List<GameObject> locobjects,float range)
	{
		for (int i = 0; i < locobjects.Count; i++) {
			if (locobjects [i] != null && Vector3.Distance (locobjects [i].transform.position, obj.transform.position) < range) {
				if (Mathf.Abs(locobjects [i].transform.position.x-obj.transform.position.x)<4) {
					return true;
				}
			}
		}
		return false;
	}
}

[System.Serializable]
public class CoinSystem
{
	/// <summary>
	/// One coin placement: where it goes, what to spawn and how COIN_DRAW_MODE says to lay it out.
	/// </summary>
	public Transform coin_point;
	public Transform coin_prefab;
	public COIN_DRAW_MODE coin_draw;
}
