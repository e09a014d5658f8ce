/*
 * Runs the character-selection carousel and decides which of four playable characters is active.
 * Start records each carousel model's resting position, hides the four characters, and attaches
 * handlers to the three Action fields, so those actions do nothing useful until Start has run.
 * Callers invoke playermovemode to step the preview left or right, which updates the price text
 * and the lock state on the ChoosePlayer screen. Update then slides the models toward the new slot
 * every frame. Invoking playerselection buys or selects the previewed character, and
 * homemodeplayeractivate re-activates the last chosen one.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using RunnerGame;
using TorlaVik;

//Select Charecture
public class SelectionCharecture : MonoBehaviour
{
	
	//pice
	public const string price_2 = "1500";
	public const string price_3 = "2500";
	public const string price_4 = "7500";
	Text pricetext;
	
	//UI Objects
	public GameObject first_player;
	public GameObject second_player;
	public GameObject third_player;
	public GameObject fourth_player;
	
	//Player
	public GameObject set_first_player;
	public GameObject set_second_player;
	public GameObject set_third_player;
	public GameObject set_fourth_player;
	
	//current player
	public GameObject currentPlayerObject;
	
	//animation
	public Animation setfirst_animation;
	public Animation setsecond_animation;
	public Animation setthird_animation;
	public Animation setfour_animation;
	
	//pm player's
	public List<GameObject> typeOfPlayer;
	/// <summary>
	/// The character being previewed in the carousel, which is separate from currentplayermode, the
	/// character last activated.
	/// </summary>
	public UIMOVEMODE typeOfPlayerModel;

	//pm laocation
	public List<Vector3> playerpositions = new List<Vector3>();

	[SerializeField]
	PlayerCamera pc;

	//parameter actions
	public Action<Text,bool> playermovemode = (a, b) => {};
	public Action homemodeplayeractivate = () => {};
	public Action playerselection = () => { };

	[SerializeField]
	UIMOVEMODE currentplayermode;

	[SerializeField]
	List<GameObject> players = new List<GameObject>();

	public float speed = 1;

	void Start()
	{

		playermovemode += PlayerMoveModeAction;

        typeOfPlayerModel = UIMOVEMODE.NONE;

		foreach (GameObject o in typeOfPlayer)
		{
			
			// Positions are captured before any movement, so the slot offsets in playerSelected
			// are measured from the layout set in the editor.
			playerpositions.Add(o.transform.localPosition);
			
		}

		typeOfPlayerModel = UIMOVEMODE.PM1;
		
		//set active false
		set_first_player.SetActive(false);
		setfirst_animation = set_first_player.transform.GetComponent<Animation>();
		
		set_second_player.SetActive(false);
		setsecond_animation = set_second_player.transform.GetComponent<Animation>();
		
		set_third_player.SetActive(false);
		setthird_animation = set_third_player.transform.GetComponent<Animation>();
		
		set_fourth_player.SetActive(false);
		setfour_animation = set_fourth_player.transform.GetComponent<Animation>();

		playerselection += PlayerSelectionOperation;
		homemodeplayeractivate += HomeModeActivate;

		// The order here does not matter to ResetPlayer, which hides every entry.
		players.Add(set_first_player);
		players.Add(set_second_player);
		players.Add(set_third_player);
		players.Add(set_fourth_player);

		currentplayermode = UIMOVEMODE.PM1;


	}
    
	//home mode player activate
	void HomeModeActivate()
	{
		Activate(currentplayermode);
	}
    
	//player Movment
	void PlayerMoveModeAction(Text text,bool isright)
	{

		
		pricetext = text;

		// Stepping stops at the ends: right from PM4 and left from PM1 leave the preview
		// unchanged.
		if (isright) {
			
			SwitchEventRight ();

		} else {
			
			SwitchEventLeft ();
		}


		switch (typeOfPlayerModel) {
		case UIMOVEMODE.PM1:
			pricetext.text = "FREE";
			break;
		case UIMOVEMODE.PM2:
			pricetext.text = price_2;
			break;
		case UIMOVEMODE.PM3:
			pricetext.text = price_3;
			break;
		case UIMOVEMODE.PM4:
			pricetext.text = price_4;
			break;
        
		}
		// Maps the preview to the digit used in the profile's characterstring of owned characters:
		// PM1 is "0", PM2 is "1", PM3 is "2", PM4 is "3".
		string code = typeOfPlayerModel == UIMOVEMODE.PM1 ? "0" : typeOfPlayerModel == UIMOVEMODE.PM2 ? "1" : typeOfPlayerModel == UIMOVEMODE.PM3 ? "2" : typeOfPlayerModel == UIMOVEMODE.PM4 ? "3" : "0";

		
		PlayerProfile playerProfile = new PlayerProfile();
		playerProfile = playerProfile.LoadPlayerProfile();

		var getModeScreen = (TargetsViewer.GetTagetClass(Type.GetType("TorlaVik.ChoosePlayer")) as TorlaVik.ChoosePlayer);

		// This is a substring test, so a characterstring of "02" unlocks PM1 ("0") and PM3 ("2")
		// but not PM2.
		if (playerProfile.characterstring.Contains(code)) {
			
			EventSender.SendEvent<string> (getModeScreen.lockunlockset, "on");

		} else {
			
			EventSender.SendEvent<string> (getModeScreen.lockunlockset, "off");
		}

		// PM1 is always shown unlocked, and this overrides any "off" sent just above.
		if (code.Contains ("0")) {
			
			EventSender.SendEvent<string> (getModeScreen.lockunlockset, "on");
		}
	}

	void Update()
	{

		playerSelected();
		
	}
    
	void playerSelected()
	{
		
		switch (typeOfPlayerModel) {
		case UIMOVEMODE.NONE:
			break;
		case UIMOVEMODE.PM1:
            
			// Indexing typeOfPlayer by playerpositions.Count relies on both lists having the same
			// length, which Start sets up by filling one from the other.
			for (int i = 0; i < playerpositions.Count; i++) {
				
				MoveBody (typeOfPlayer [i], playerpositions [i], speed);
			}
            

			break;
		case UIMOVEMODE.PM2:


			for (int i = 0; i < playerpositions.Count; i++) {
				
				// Each slot shifts every model 137 units left on x, so PM3 uses 2×137=274 and PM4
				// uses 3×137=411.
				MoveBody (typeOfPlayer [i], playerpositions [i] - new Vector3 (137, 0, 0),speed);
			}

			break;
		case UIMOVEMODE.PM3:

			for (int i = 0; i < playerpositions.Count; i++) {
		
				MoveBody (typeOfPlayer [i], playerpositions [i] - new Vector3 (274, 0, 0),speed);
			}

			break;
		case UIMOVEMODE.PM4:


			for (int i = 0; i < playerpositions.Count; i++) {
				
				MoveBody (typeOfPlayer [i], playerpositions [i] - new Vector3 (411, 0, 0),speed);
			}

			break;
		}

	}

	void MoveBody(GameObject playermodel , Vector3 targetposition , float speed)
	{
        
		// Lerp covers a fraction Time.deltaTime*speed of the remaining gap each frame. At 60 fps
		// and speed 1, that is about 1/60 per frame, so the model eases in and never lands
		// exactly. A fraction above 1 is clamped and snaps the model to the target.
		playermodel.transform.localPosition = Vector3.Lerp (playermodel.transform.localPosition, targetposition, Time.deltaTime * speed);
	}
	
	public void SwitchEventLeft()
	{
		
		// With the preview at PM1 or NONE, no branch matches and the preview stays put.
		if (typeOfPlayerModel == UIMOVEMODE.PM4) {
			
			typeOfPlayerModel = UIMOVEMODE.PM3;

		} else if (typeOfPlayerModel == UIMOVEMODE.PM2) {
			
			typeOfPlayerModel = UIMOVEMODE.PM1;

		} else if (typeOfPlayerModel == UIMOVEMODE.PM3) {
			
			typeOfPlayerModel = UIMOVEMODE.PM2;
			
		}
		
	}
	
	public void SwitchEventRight()
	{

		// With the preview at PM4 or NONE, no branch matches and the preview stays put.
		if (typeOfPlayerModel == UIMOVEMODE.PM1) {
			
			typeOfPlayerModel = UIMOVEMODE.PM2;

		} else if (typeOfPlayerModel == UIMOVEMODE.PM2) {
			
			
			typeOfPlayerModel = UIMOVEMODE.PM3;

		} else if (typeOfPlayerModel == UIMOVEMODE.PM3) {
			
			
			typeOfPlayerModel = UIMOVEMODE.PM4;

		}
		
	}

	void PlayerSelectionOperation(){

		var getModeScreen = (TargetsViewer.GetTagetClass(Type.GetType("TorlaVik.ChoosePlayer")) as TorlaVik.ChoosePlayer);

		PlayerProfile playerProfile = new PlayerProfile();
		playerProfile = playerProfile.LoadPlayerProfile();

		// PM1 costs "0", so int.Parse always receives one of the four numeric strings.
		string getPcie = typeOfPlayerModel == UIMOVEMODE.PM1 ? "0" : typeOfPlayerModel == UIMOVEMODE.PM2 ? price_2 : typeOfPlayerModel == UIMOVEMODE.PM3 ? price_3 : typeOfPlayerModel == UIMOVEMODE.PM4 ? price_4 : "0";

		int priceconvert = int.Parse (getPcie);

		string idSend = typeOfPlayerModel == UIMOVEMODE.PM1 ? "0" : typeOfPlayerModel == UIMOVEMODE.PM2 ? "1" : typeOfPlayerModel == UIMOVEMODE.PM3 ? "2" : typeOfPlayerModel == UIMOVEMODE.PM4 ? "3" : "0";

		Debug.Log (" playercodeid   "+ playerProfile.characterstring);


		// Not yet owned: the character is bought only if coins cover the price.
		if (!playerProfile.characterstring.Contains (idSend)) {

			
			if (playerProfile.coins >= priceconvert) {

				// Coins are deducted and the id appended before SavePlayerProfile, so both changes
				// are written in one save.
				playerProfile.coins -= priceconvert;

				playerProfile.characterstring+= idSend;

				playerProfile.SavePlayerProfile();

				currentplayermode = typeOfPlayerModel;

				Activate(typeOfPlayerModel);

				EventSender.SendEvent (getModeScreen.gameplayenter);

				Listeners.instance.profile = playerProfile;

			} else {

			    // With too few coins nothing changes: no deduction, no activation, no screen
			    // change.
			    Displayer.Instance.Display( new ErrorPopup.PopupData( "Not Enough coin.", ()=>{return;}));


			}


		} else {
			
			// Already owned: the character is activated and gameplay entered without charging.
			currentplayermode = typeOfPlayerModel;

			Activate(typeOfPlayerModel);

			EventSender.SendEvent (getModeScreen.gameplayenter);


		}





	}

	/// <summary>
	/// Fetches the camera on every call, hides all characters, then shows the chosen one. It sends
	/// that character's LagosePlayerController on assignnewcharacter and aims the camera at its
	/// "CameraPoint" child. NONE only performs the camera lookup.
	/// </summary>
	void Activate(UIMOVEMODE activatemodelmode)
	{

		pc = Listeners.instance.GetTagetClass(Type.GetType("PlayerCamera")) as PlayerCamera;


		switch (activatemodelmode) {
		case UIMOVEMODE.NONE:
			
			break;


		case UIMOVEMODE.PM1:

			// Hiding everything first leaves exactly one character active.
			ResetPlayer ();
			
			set_first_player.SetActive (true);

			EventSender.SendEvent<LagosePlayerController> (Listeners.instance.assignnewcharacter, set_first_player.GetComponent<LagosePlayerController> ());
           
			pc.target = set_first_player.transform.FindChild("CameraPoint").transform;

			break;
		case UIMOVEMODE.PM2:
			
			ResetPlayer ();
			
			set_second_player.SetActive (true);

			EventSender.SendEvent<LagosePlayerController> (Listeners.instance.assignnewcharacter, set_second_player.GetComponent<LagosePlayerController> ());
          
			pc.target = set_second_player.transform.FindChild("CameraPoint").transform;

			break;
		case UIMOVEMODE.PM3:

			ResetPlayer ();
			
			set_third_player.SetActive (true);

			EventSender.SendEvent<LagosePlayerController> (Listeners.instance.assignnewcharacter, set_third_player.GetComponent<LagosePlayerController> ());
          
			pc.target = set_third_player.transform.FindChild("CameraPoint").transform;

			break;
		case UIMOVEMODE.PM4:
			
			ResetPlayer ();
			
			set_fourth_player.SetActive (true);

			EventSender.SendEvent<LagosePlayerController> (Listeners.instance.assignnewcharacter, set_fourth_player.GetComponent<LagosePlayerController> ());
            
			pc.target = set_fourth_player.transform.FindChild("CameraPoint").transform;

			break;
		}
        
	}

	void ResetPlayer(){

		for (int i = 0; i < players.Count; i++) {

			players [i].gameObject.SetActive (false);
		}
	}
	
}
