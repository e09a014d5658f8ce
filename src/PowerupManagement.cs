/*
 * Pulls coins toward the runner during power-ups and lays a trail of coins ahead of it while
 * flying. OnTriggerEnter gathers coin objects into coins according to the runner's move mode, and
 * FixedUpdate moves them each physics step: in MAGNET mode every collected coin eases along a
 * shared timeline t, and in SNEAKERPEAK mode only the nearest close coin is pulled, with dt as a
 * growing weight. In FLY mode AirCoinDraw spawns coins ahead of the runner, and the first step
 * outside FLY removes them through DestroyCoins.
 */
using UnityEngine;
using System.Collections.Generic;
using TorlaVik;
public class PowerupManagement : MonoBehaviour
{

	[SerializeField]
	LagosePlayerController playercontroller;
	[SerializeField]
	GameObject coinprefab;
	[SerializeField]
	bool IsAirCoin;
	[SerializeField]
	bool isCheckObject;
	[SerializeField]
	float _temp_x;
	[SerializeField]
	float coin_time;
	[SerializeField]
	float draw_timer;
	[SerializeField]
	List<float> xpositions;
	/// <summary>
	/// Entries are never removed here; destroyed coins compare equal to null in Unity and are
	/// skipped.
	/// </summary>
	List<GameObject> coins = new List<GameObject> ();
	[SerializeField]
	List<GameObject> air_coins = new List<GameObject> ();
	[SerializeField]
	float draw_coin_time = 2f;

	[SerializeField]
	List<GameObject> objects = new List<GameObject> ();
	/// <summary>
	/// dt grows toward 1 as the sneaker pull weight; t is the magnet timeline.
	/// </summary>
	float dt;
	float t;
	public AnimationCurve curve = AnimationCurve.Linear (0, 0, 1, 1);
	public float duration = 1.0f;

	void Start ()
	{
		// Its own runner, the one it sits under: a character waiting to be chosen is not yet the
		// current runner when this starts.
		playercontroller = transform.parent.GetComponent<LagosePlayerController> ();
	}

	 
	void OnTriggerEnter (Collider cold)
	{
		if (playercontroller.PlayerMoveMode == PLAYERMOVEMODE.MAGNET) {
			// Every magnet-mode hit restarts the timeline for all coins already gathered, and a
			// coin may be added more than once.
			dt = 0.0f;
			t = 0.0f;
			if (cold.transform.name.Contains("CoinEffect"))
			{
				coins.Add (cold.gameObject);
			}
			if (playercontroller.PlayerMoveMode == PLAYERMOVEMODE.FLY) {
				gameObject.GetComponent<Collider> ().enabled = false;	
				if (gameObject.GetComponent<GameProp> () != null) {
					GameProp gameps = gameObject.GetComponent<GameProp> ();
					gameps.OffChiilds ();
				}
			}
		}
		if (playercontroller.PlayerMoveMode == PLAYERMOVEMODE.SNEAKERPEAK) {
			if (cold.transform.name.Contains ("CoinEffect")) {
				dt = 0.0f;
				// In sneaker mode each coin is kept once.
				if (!coins.Contains (cold.gameObject)) {
					coins.Add (cold.gameObject);
				}
			}
		}
		
	}

	/// <summary>
	/// Moves the update.
	/// </summary>
	/// <param name="tr">Tr.</param>
	/// <param name="startposition">Startposition.</param>
	/// <param name="endposition">Endposition.</param>
	protected void MoveUpdate (Transform tr, Vector3 startposition, Vector3 endposition)
	{
		// t is shared by every coin in the list and advances once a step in FixedUpdate, so all
		// magnet coins travel on the same timeline.
		float tt = t / duration;
		// Because the start passed in is the coin's current spot, each step moves it a further
		// curve fraction of the remaining gap; once t reaches duration the linear curve gives 1
		// and the coin lands on the runner.
		tr.position = Vector3.Lerp (startposition, endposition, curve.Evaluate (tt));
	}
	 
	void FixedUpdate ()
	{
		if (playercontroller.PlayerMoveMode == PLAYERMOVEMODE.SNEAKERPEAK) {
			// Only the coin nearest the current player is pulled, and only when within 0.5 in x
			// and 2 in z.
			GameObject obj = RunnerGame.Utils.getClosestObject (Listeners.instance.currentPlayer, coins);
			if (obj != null) {
				if (Mathf.Abs (obj.transform.position.x - Listeners.instance.currentPlayer.transform.position.x) < 0.5f) {
					if (Mathf.Abs (obj.transform.position.z - Listeners.instance.currentPlayer.transform.position.z) < 2.0f) 
					{
						if (dt < 1f) dt += Time.deltaTime;
						// The weight dt*PlayerSpeed*0.25 grows each step, e.g. dt 0.2 and speed 10
						// give 0.5, halfway; Vector3.Lerp clamps weights above 1 to the target.
						obj.transform.position = Vector3.Lerp (obj.transform.position, playercontroller.transform.position, dt * playercontroller.PlayerSpeed * 0.25f);
					}
				}
			}
			 
		}
		if (playercontroller.PlayerMoveMode == PLAYERMOVEMODE.MAGNET) {
			if (dt < 1f) dt += Time.deltaTime;
			t += Time.deltaTime;
			foreach (GameObject go in coins) {
				if (go != null) {
 
					MoveUpdate (go.transform, go.transform.position, playercontroller.transform.position);
				}
			}
		}

		if (playercontroller.PlayerMoveMode == PLAYERMOVEMODE.FLY) {
			// Records that flight was active so the step after it ends can clean up.
			IsAirCoin = true;
			AirCoinDraw ();
		}
		if (IsAirCoin && playercontroller.PlayerMoveMode != PLAYERMOVEMODE.FLY) {
			IsAirCoin = false;
			// Resetting isCheckObject and draw_timer makes the next flight wait again and rebuild
			// its lane list.
			DestroyCoins ();
			isCheckObject = false;
			draw_timer = 0;
		}

	}

	/// <summary>
	/// Destroies the coins.
	/// </summary>
	void DestroyCoins ()
	{
		// Destroys every air coin, empties the list and restarts the lane timer.
		foreach (GameObject go in air_coins) {
			if (go != null) {
				Destroy (go );
			}
		}
		air_coins.Clear ();
		coin_time = 0;
	}

	/// <summary>
	/// Airs the coin draw.
	/// </summary>
	void AirCoinDraw ()
	{
		
		// Coins start about one second into a flight; the timer stops growing near 1.1.
		if (draw_timer < 1.1f) {
			draw_timer += Time.deltaTime;
		}
		if (draw_timer > 1f) {
			coin_time += Time.deltaTime;

			// The lane list is built once per flight from the controller's start and target
			// positions.
			if (!isCheckObject) {
				xpositions = new List<float> ();
				xpositions.Add (playercontroller.StartPosition.x);
				xpositions.Add (playercontroller.TargetPosition.x);
				xpositions.Add (playercontroller.TargetPosition.z);
				xpositions.Add (playercontroller.StartPosition.x);
				xpositions.Add (playercontroller.TargetPosition.x);
				xpositions.Add (playercontroller.TargetPosition.z);
				isCheckObject = true;
				
			}
			for (int i = 0; i < air_coins.Count; i++) {
				if (air_coins [i] == null) {
					// Stepping i back keeps the element that slid into this slot from being
					// skipped.
					air_coins.RemoveAt (i--);
				}
			}
			// Every draw_coin_time seconds, 2 by default, a new lane value is picked at random.
			if (coin_time > draw_coin_time) {
				_temp_x = xpositions [Random.Range (0, xpositions.Count)];
				coin_time = 0;
			}
			GameObject go = null;
			// The first coin of a flight appears at the runner's position.
			if (air_coins.Count == 0) {
				go = (GameObject)Instantiate (coinprefab,
					playercontroller.transform.position,
					Quaternion.identity);
				air_coins.Add (go);
				go.transform.parent = GameAssets.instance.coinparent.transform;
			}
			// Each step adds one coin 10 units further in z than the last, until 20 exist, at the
			// runner's height in the current lane.
			if (air_coins.Count < 20) {
				if (air_coins.Count > 0) {
					if (air_coins [air_coins.Count - 1] != null) {
						go = (GameObject)Instantiate (coinprefab, new Vector3 (_temp_x, playercontroller.transform.position.y, ((air_coins [air_coins.Count - 1].transform.position.z) + 10)), Quaternion.identity);
						if (go != null) {
							if (!air_coins.Contains (go))
								air_coins.Add (go);
						}
						go.transform.parent = GameAssets.instance.coinparent.transform;
					}
				}
			}
			if (air_coins.Count > 0 && air_coins [0] != null) {
				// A coin more than 20 units behind the runner in z is destroyed, at most one per
				// step.
				if ((air_coins [0].transform.position.z - playercontroller.transform.position.z) < -20f) {
					Destroy (air_coins [0].gameObject);
					air_coins.RemoveAt (0);
				}
			} else {
				air_coins.RemoveAt (0);
			}
		}
	}
}
