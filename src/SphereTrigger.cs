/*
 * Stores the last object that entered this trigger and its GameProp, then reacts to it in two
 * ways. On entry, it turns off the prop's colliders if the player is flying. Objects named
 * TutorialDown, TutorialRight, TutorialLeft or TutorialUp make it tell the Tutorial which swipe to
 * prompt and send a zero vector to the player's playerdirectvectentry. Swipes arriving later
 * through swipezoneaction turn off the stored obstacle when the direction suits its type.
 */
using UnityEngine;
using System;
using RunnerGame;

public class SphereTrigger : MonoBehaviour
{
	[SerializeField]
	private POWERUP powerupmode;

	[SerializeField]
	private GameObject cold;

	[SerializeField]
	private GameProp obstacleprop;

	private LagosePlayerController lagoscontroller;

	private bool isSpawn;

	private LagosePlayerAnimation lagosanimation;

	#region Listener Events

	/// <summary>
	/// Starts as an empty delegate so invoking it is never a call on null; Awake adds
	/// ObstacleOperation.
	/// </summary>
	public Action<SWIPEZONE> swipezoneaction = delegate(SWIPEZONE obj) {

	};

	#endregion

	void OnTriggerEnter(Collider cold)
	{
		this.cold = cold.gameObject;

		// A collider without a GameProp leaves the previous obstacleprop in place.
		if (cold.GetComponent<GameProp> () != null)
		{
			obstacleprop = cold.GetComponent<GameProp>();
		}


		FlyStateHideColliders ();


		if(cold.transform.name == "TutorialDown")
		{
			Tutorial t = Listeners.instance.GetTagetClass(typeof(Tutorial)) as Tutorial;
			EventSender.SendEvent<TARGETSWIPEMODE>(t.tutorial,TARGETSWIPEMODE.DOWN);

			EventSender.SendEvent<Vector3>(Listeners.instance.currentPlayerScript.playerdirectvectentry,new Vector3(0,0,0));
		}

		if(cold.transform.name == "TutorialRight")
		{
			Tutorial t = Listeners.instance.GetTagetClass(typeof(Tutorial)) as Tutorial;
			EventSender.SendEvent<TARGETSWIPEMODE>(t.tutorial,TARGETSWIPEMODE.RIGHT);
			EventSender.SendEvent<Vector3>(Listeners.instance.currentPlayerScript.playerdirectvectentry,new Vector3(0,0,0));
		}

		if(cold.transform.name == "TutorialLeft")
		{
			Tutorial t = Listeners.instance.GetTagetClass(typeof(Tutorial)) as Tutorial;
			EventSender.SendEvent<TARGETSWIPEMODE>(t.tutorial,TARGETSWIPEMODE.LEFT);
			EventSender.SendEvent<Vector3>(Listeners.instance.currentPlayerScript.playerdirectvectentry,new Vector3(0,0,0));
		}

		if(cold.transform.name == "TutorialUp")
		{
			Tutorial t = Listeners.instance.GetTagetClass(typeof(Tutorial)) as Tutorial;
			EventSender.SendEvent<TARGETSWIPEMODE>(t.tutorial,TARGETSWIPEMODE.UP);
			EventSender.SendEvent<Vector3>(Listeners.instance.currentPlayerScript.playerdirectvectentry,new Vector3(0,0,0));
		}
	}

	/// <summary>
	/// Acts only while the player is in FLY mode and the prop has a bodycollider.
	/// </summary>
	private void FlyStateHideColliders ()
	{
		if (Listeners.instance.currentPlayerScript.PlayerMoveMode == PLAYERMOVEMODE.FLY
			&& obstacleprop != null && obstacleprop.bodycollider != null)
		{
			EventSender.SendEvent<bool> (obstacleprop.collidersoff, false);
			obstacleprop.OffChiilds ();
		}
	}


	// Use this for initialization
	void Awake ()
	{
		swipezoneaction += ObstacleOperation;
	}

	/// <summary>
	/// DOWN obstacles need a DOWN swipe, JUMP obstacles need UP, and DOWN_JUMP accepts either. Any
	/// other type, or a missing prop, is ignored.
	/// </summary>
	private void ObstacleOperation (SWIPEZONE obj)
	{
		if (obstacleprop != null)
		{
			switch (obstacleprop.obstacle_type)
			{
				case OBSTACLE_TYPE.DOWN:
					if (obj == SWIPEZONE.DOWN)
					{
						EventSender.SendEvent<bool> (obstacleprop.collidersoff, false);
						obstacleprop.OffChiilds ();
					}
					break;

				case OBSTACLE_TYPE.JUMP:
					if (obj == SWIPEZONE.UP)
					{
						EventSender.SendEvent<bool> (obstacleprop.collidersoff, false);
						obstacleprop.OffChiilds ();
					}
					break;


				case OBSTACLE_TYPE.DOWN_JUMP:
					if (obj == SWIPEZONE.DOWN || obj == SWIPEZONE.UP)
					{
						EventSender.SendEvent<bool> (obstacleprop.collidersoff, false);
						obstacleprop.OffChiilds ();
					}
					break;


				default:
					break;
			}
		}
		
	}






	void Start ()
	{
	}

	void OnEnable ()
	{
	}



}
