/*
 * Drives a character selection screen with four models, PM1 to PM4. Each frame, the typeOfPlayer
 * models slide horizontally toward their starting positions, shifted left by one step per selected
 * slot, and SwitchEventLeft and SwitchEventRight move the selection within PM1 to PM4.
 * choosePlayer can charge coins for a model the profile does not own yet; it then writes the slot
 * to GameControllerStatic, activates the matching player and display objects, and sends the
 * chooseplayer and gameplay UI events. AutoStartGame does the same from the saved mode, without
 * charging, when the static controller asks to skip the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class selectPlayer : MonoBehaviour {
	public GameObject              first_player;
	public GameObject              second_player;
	public GameObject              third_player;
	public GameObject              fourth_player;
	public GameObject              set_first_player;
	public GameObject              set_second_player;
	public GameObject              set_third_player;
	public GameObject              set_fourth_player;
	public  GameObject             currentPlayerObject;
	public Animation               setfirst_animation;
	public Animation               setsecond_animation;
	public Animation               setthird_animation;
	public Animation               setfour_animation;

	/// <summary>
	/// These are the models moved by playerSelected. Index i pairs with playerpositions[i], so both
	/// lists must keep the same order and count.
	/// </summary>
	public List <GameObject>        typeOfPlayer;
	private GameObject currentPlayer;
	public static selectPlayer instance;

	/// <summary>
	/// Filled once in Start from each model's starting position; these are the targets for PM1.
	/// </summary>
	public List<Vector3> playerpositions = new List<Vector3>();
	public float speed = 1.0f;
	public UIMOVEMODE typeOfPlayerModel;
	/// <summary>
	/// When true, choosePlayer treats the choice as a purchase and checks the price text; when
	/// false, payment is skipped.
	/// </summary>
	public  bool isPlayerSelect;

	private void Start()
	{
		typeOfPlayerModel = UIMOVEMODE.NONE;
		foreach (GameObject player in typeOfPlayer)
		{
			playerpositions.Add(player.transform.position);
		}
		instance = this;
		// The carousel always starts on the first slot, whatever mode was saved.
		typeOfPlayerModel = UIMOVEMODE.PM1;

		// All display objects start hidden, and their Animation components are cached.
		// SettingPlayer turns on the one for the saved mode on the next Update.
		set_first_player.SetActive(false);
		setfirst_animation = set_first_player.transform.GetComponent<Animation>();
		set_second_player.SetActive(false);
		setsecond_animation = set_second_player.transform.GetComponent<Animation>();
		set_third_player.SetActive(false);
		setthird_animation = set_third_player.transform.GetComponent<Animation>();
		set_fourth_player.SetActive(false);
		setfour_animation = set_fourth_player.transform.GetComponent<Animation>();
		StartCoroutine (WaitAndAutoupdate ());
	}

	/// <summary>
	/// If auto-start is on, this hides the character panel immediately. It then waits 0.1 s, checks
	/// the flag again before starting the game automatically, and finally begins the animation
	/// loop.
	/// </summary>
	IEnumerator WaitAndAutoupdate()
	{
		if (GameControllerStatic.Instance.AutoStartGame) {
			buttonScript.instance.characterPanel.SetActive (false);
		}
		yield return new WaitForSeconds (0.1f);
		if (GameControllerStatic.Instance.AutoStartGame) {
			this.AutoStartGame ();
		}
		StartCoroutine (WaitAndPlayAnimation ());
	}

	/// <summary>
	/// Never ends: once per frame it calls Play on the Animation of each active display object.
	/// </summary>
	IEnumerator WaitAndPlayAnimation()
	{
		while (true) {
			if (set_first_player.activeSelf) {
				setfirst_animation.Play ();
			}
			if (set_second_player.activeSelf) {
				setsecond_animation.Play ();
			}
			if (set_third_player.activeSelf) {
				setthird_animation.Play ();
			}
			if (set_fourth_player.activeSelf) {
				setfour_animation.Play ();
			}
			yield return null;
		}
	}

	// Update is called once per frame
	void Update () {
		SettingPlayer ();
		this.playerSelected ();
	}

	void SettingPlayer()
	{
		// Reads the saved mode from GameControllerStatic, not the carousel slot, so the displayed
		// model follows the last confirmed choice.
		UIMOVEMODE playerModel = GameControllerStatic.Instance.currentPlayerMode;

		switch (playerModel) {
		case UIMOVEMODE.PM1:
			// Unlike the other cases, currentPlayerObject is assigned only on the frame when this
			// object gets activated.
			if (!set_first_player.activeSelf) {
				currentPlayerObject = set_first_player;
				set_first_player.SetActive (true);
			}

			break;
		case UIMOVEMODE.PM2:
			if (!set_second_player.activeSelf)
				set_second_player.SetActive (true);
			currentPlayerObject = set_second_player;
			break;
		case UIMOVEMODE.PM3:
			if (!set_third_player.activeSelf)
				set_third_player.SetActive (true);
			currentPlayerObject = set_third_player;
			break;
		case UIMOVEMODE.PM4:
			if (!set_fourth_player.activeSelf)
				set_fourth_player.SetActive (true);
			currentPlayerObject = set_fourth_player;
			break;
		}

	}


	/// <summary>
	/// Each frame, eases every model toward its start position shifted left by the slot step: 0 for
	/// PM1, 5.1 for PM2, 10.2 for PM3 and about 15.3 for PM4. NONE moves nothing.
	/// </summary>
	public void playerSelected ()
	{
		switch (typeOfPlayerModel) {
		case UIMOVEMODE.PM1:
			for (int i = 0; i < playerpositions.Count; i++)
			{
				MoveBody(typeOfPlayer[i], playerpositions[i], speed);
			}
			break;
		case UIMOVEMODE.PM2:
			for (int i = 0; i < playerpositions.Count; i++)
			{
				MoveBody(typeOfPlayer[i], playerpositions[i] - new Vector3(5.1f,0,0), speed);
			}
			break;
		case UIMOVEMODE.PM3:
			for (int i = 0; i < playerpositions.Count; i++)
			{
				MoveBody(typeOfPlayer[i], playerpositions[i] - new Vector3(10.2f,0,0), speed);
			}
			break;
		case UIMOVEMODE.PM4:
			for (int i = 0; i < playerpositions.Count; i++)
			{
				MoveBody(typeOfPlayer[i], playerpositions[i] - new Vector3(15.2999992f,0,0), speed);
			}
			break;
		}
	}

	void MoveBody(GameObject playermodel, Vector3 targetposition, float speed)
	{
		// Lerp by deltaTime times speed covers a fraction of the remaining gap each frame, so
		// motion slows near the target. At 60 fps and speed 1, that is about 1.7% of the gap per
		// frame.
		playermodel.transform.position = Vector3.Lerp(playermodel.transform.position, targetposition, Time.deltaTime * speed);
	}

	/// <summary>
	/// Steps the slot one place left. PM1 and NONE stay as they are, so the carousel stops at the
	/// left end.
	/// </summary>
	public void SwitchEventLeft ()
	{
		if (typeOfPlayerModel == UIMOVEMODE.PM4) {
			typeOfPlayerModel = UIMOVEMODE.PM3;
		} else if (typeOfPlayerModel == UIMOVEMODE.PM2) {
			typeOfPlayerModel = UIMOVEMODE.PM1;
		} else if (typeOfPlayerModel == UIMOVEMODE.PM3) {
			typeOfPlayerModel = UIMOVEMODE.PM2;
		}
	}

	/// <summary>
	/// Steps the slot one place right. PM4 and NONE stay as they are, so the carousel stops at the
	/// right end.
	/// </summary>
	public void SwitchEventRight ()
	{
		if (typeOfPlayerModel == UIMOVEMODE.PM1) {
			typeOfPlayerModel = UIMOVEMODE.PM2;
		} else if (typeOfPlayerModel == UIMOVEMODE.PM2) {
			typeOfPlayerModel = UIMOVEMODE.PM3;
		} else if (typeOfPlayerModel == UIMOVEMODE.PM3) {
			typeOfPlayerModel = UIMOVEMODE.PM4;
		}
	}

	public void choosePlayer ()
	{
		// If the price text does not parse, price stays 0 and the whole purchase block is skipped.
		int price = 0;

		// The enum name, such as "PM2", is the token stored in the profile's characterstring to
		// mark ownership.
		string selectplayer = typeOfPlayerModel.ToString();

		Debug.Log("Choose Players ************************ "+selectplayer);

		// The purchase runs only when isPlayerSelect is set and the price parses; otherwise the
		// choice goes ahead without payment.
		if(isPlayerSelect  && int.TryParse(buttonScript.instance.charactercoinprice.text,out price))
		{
			// With too few coins the method returns early, so nothing is chosen and the panel
			// stays open.
			if (GameController.instance.profile.coins >= price)
			{
				
				// Reloads the saved profile so the ownership check uses the stored characterstring
				// instead of the one in memory.
				PlayerProfile tempProfile = new PlayerProfile();
				tempProfile = tempProfile.LoadPlayerProfile();
				GameController.instance.profile.characterstring =  tempProfile.characterstring;
				// Contains is a substring test, and an owned token means no charge. Example: with
				// 500 coins, a price of 300 and "PM1" stored, choosing PM2 makes the string
				// "PM1PM2", leaves 200 coins and saves the profile.
				if(!GameController.instance.profile.characterstring.Contains(selectplayer))
				{
					Debug.Log("Cut ###########################  Money amount ");
					GameController.instance.profile.characterstring =  tempProfile.characterstring;
					GameController.instance.profile.characterstring      += selectplayer;
					GameController.instance.profile.coins 			     -= price;
					GameController.instance.profile.SavePlayerProfile ();
					Debug.Log("Minus Amounts  contains model "+selectplayer.ToString());
				}
				else
				{
					Debug.Log("Not contains model "+selectplayer.ToString());
				}
				// Set whether or not coins were spent just now.
				GameControllerStatic.Instance.isselected          = true;
			}
			else
			{
				Debug.Log("NReturn  "+selectplayer.ToString());
				return;
			}



		}

		// Writing the slot here makes SettingPlayer show the matching display object on later
		// frames.
		GameControllerStatic.Instance.currentPlayerMode = typeOfPlayerModel;
		
		if (typeOfPlayerModel == UIMOVEMODE.PM1) {
			first_player.SetActive			(true);
			second_player.SetActive			(false);
			third_player.SetActive			(false);
			fourth_player.SetActive			(false);

			set_first_player.SetActive	(true);
		
		} else if (typeOfPlayerModel == UIMOVEMODE.PM2) {
			first_player.SetActive			(false);
			second_player.SetActive			(true);
			third_player.SetActive			(false);
			fourth_player.SetActive			(false);

			set_second_player.SetActive	(true);
		
		} else if (typeOfPlayerModel == UIMOVEMODE.PM3) {
			first_player.SetActive			(false);
			second_player.SetActive			(false);
			third_player.SetActive			(true);
			fourth_player.SetActive			(false);

			set_third_player.SetActive	(true);
		
		} else if (typeOfPlayerModel == UIMOVEMODE.PM4) {
			first_player.SetActive			(false);
			second_player.SetActive			(false);
			third_player.SetActive			(false);
			fourth_player.SetActive			(true);

			set_fourth_player.SetActive	(true);
		}

		// Picks the first active player and falls back to first_player if none is active, for
		// example when the slot is NONE.
		currentPlayer = (first_player.activeSelf) ? first_player : (second_player.activeSelf) ? second_player : 
		(third_player.activeSelf) ? third_player : (fourth_player.activeSelf) ? fourth_player : first_player;

		// Sends the chosen player's PlayerProps to chooseplayer before the panel is hidden and the
		// gameplay UI event is sent.
		EventSender.SendEvent (GameController.instance.chooseplayer,currentPlayer.GetComponent<PlayerProps>());

		//Hide character Panel
		buttonScript.instance.characterPanel.SetActive (false);
		//after player model is choosen we activate GamePlayUI
		EventSender.SendEvent(buttonScript.instance.activategameplayui);
	}

	/// <summary>
	/// Follows the same activation and event steps as choosePlayer, driven by the saved
	/// currentPlayerMode with no price check, after first deactivating all four players.
	/// </summary>
	void AutoStartGame()
	{
		first_player.SetActive(false);
		second_player.SetActive(false);
		third_player.SetActive(false);
		fourth_player.SetActive(false);
		
		
		switch (GameControllerStatic.Instance.currentPlayerMode) {
		case UIMOVEMODE.PM1:
			first_player.SetActive (true);
			set_first_player.SetActive (true);
			break;
		case UIMOVEMODE.PM2:
			second_player.SetActive (true);
			set_second_player.SetActive (true);
			break;
		case UIMOVEMODE.PM3:
			third_player.SetActive (true);
			set_third_player.SetActive (true);
			break;
		case UIMOVEMODE.PM4:
			fourth_player.SetActive (true);
			set_fourth_player.SetActive (true);
			break;
		}

		currentPlayer = (first_player.activeSelf) ? first_player : (second_player.activeSelf) ? second_player : 
			(third_player.activeSelf) ? third_player : (fourth_player.activeSelf) ? fourth_player : first_player;

		EventSender.SendEvent (GameController.instance.chooseplayer,currentPlayer.GetComponent<PlayerProps>());

		//Hide character Panel
		buttonScript.instance.characterPanel.SetActive (false);
		//after player model is choosen we activate GamePlayUI
		EventSender.SendEvent(buttonScript.instance.activategameplayui);

		// Resets the auto-start flag so it takes effect only once.
		if (GameControllerStatic.Instance.AutoStartGame) {
			GameControllerStatic.Instance.AutoStartGame = false;
		}
	}
	
}
