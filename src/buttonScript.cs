/*
 * Drives the runner game's menu and in-run UI. Each open or goto method switches a fixed set of
 * panel GameObjects on or off, and Start and OnEnable reset the view to the main page. Update
 * copies the profile held by GameController (boards, keys, coins, character price) into text
 * fields every frame, and takes the profile sprite from Invite_FR. Gameplay actions such as the
 * hoverboard and the key revive spend from that same profile and save it at once. A static
 * instance, set in Start, and two Action fields let other scripts reach the gameplay-UI and
 * profile-image handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RunnerGame;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class buttonScript : MonoBehaviour {

	/// <summary>
	/// Prices by character index. Index 0 is shown as FREE instead of its list value, and the list
	/// length limits which model digits Update can match.
	/// </summary>
	public List<int> characterprices;
	public GameObject newplayer1,newplayer2,
	newplayer3,newplayer4;
	public GameObject game_play_UI,
	Setting_page,inAppPanel,optionpanel,mainPage,characterPanel,
	boardPanel,loosepanel,scorepanel,storePanel,
	mysteryBoxPanel,leaderBoardPanel,pausepage;
	public GameObject loadingdata;
	public Text displaycoin,displaydistance,scoretext,cointext;
	public Text taptoContinue,playerkeytext,keyshowstext,keytoptext,
	cointoptext,charactercoinprice;
	/// <summary>
	/// Assigned in Start, not Awake, so a script that reads it in its own Awake, or before this
	/// Start runs, sees null or an earlier object.
	/// </summary>
	public static buttonScript instance;

	[SerializeField]
	private Button facebookbutton;
	[SerializeField]
	private Button sharebutton;
	[SerializeField]
	private Image profileimage;
	[SerializeField]
	private Text highscoretext;

	/// <summary>
	/// Both actions start as empty delegates, so invoking them before Start subscribes the handlers
	/// does nothing instead of throwing.
	/// </summary>
	public Action activategameplayui = delegate { };
	public Action<Sprite> profileimageaction = delegate { };

    /// <summary>
    /// Runs once per component, after the first OnEnable, so the listener and delegate
    /// subscriptions are added a single time. The panel reset repeats what OnEnable already did on
    /// that first enable.
    /// </summary>
    private void Start()
    {
		instance = this;
		activategameplayui += ActivateGamePlayUi;
		sharebutton.onClick.AddListener(ShareButtonAction);
		game_play_UI.SetActive(false);
		Setting_page.SetActive(false);
		inAppPanel.SetActive(false);
		optionpanel.SetActive(false);
		mainPage.SetActive(true);
		characterPanel.SetActive(false);
		boardPanel.SetActive(false);
		loosepanel.SetActive(false);
		scorepanel.SetActive(false);
		storePanel.SetActive(false);
		mysteryBoxPanel.SetActive(false);
		leaderBoardPanel.SetActive(false);
		pausepage.SetActive(false);
		facebookbutton.onClick.AddListener(FacebookOperation);
		profileimageaction += ProfileImageAction;
    }

	private void ProfileImageAction(Sprite obj)
	{
		profileimage.sprite = obj;
	}

	private void FacebookOperation() {
		Invite_FR.instance.FBlogin();
	}

	/// <summary>
	/// Runs on every enable, so re-enabling this object returns to the main page with the other
	/// listed panels hidden.
	/// </summary>
	void OnEnable()
	{
		game_play_UI.SetActive(false);
		Setting_page.SetActive(false);
		inAppPanel.SetActive(false);
		optionpanel.SetActive(false);
		mainPage.SetActive(true);
		characterPanel.SetActive(false);
		boardPanel.SetActive(false);
		loosepanel.SetActive(false);
		scorepanel.SetActive(false);
		storePanel.SetActive(false);
		mysteryBoxPanel.SetActive(false);
		leaderBoardPanel.SetActive(false);
		pausepage.SetActive(false);
	}

	private void ShareButtonAction() {
		Invite_FR.instance.ShareImage();
	}

	void ActivateGamePlayUi()
	{
		game_play_UI.SetActive(true);
	}
	void Update()
	{
	    // Lerps by 3 × deltaTime toward cyan each frame (about 0.05 at 60 fps), so the colour
	    // approaches cyan gradually, and nothing here moves it away again.
	    taptoContinue.color = Color.Lerp(taptoContinue.color, Color.cyan, 3*Time.deltaTime);
	    // Profile values are copied every frame rather than on change, so values altered elsewhere
	    // appear without any callback.
	    if(GameController.instance.profile != null)
	    {
	        instance.playerkeytext.text = GameController.instance.profile.skateboard.ToString();
	        instance.keyshowstext.text = GameController.instance.profile.playerKeys.ToString();
            instance.keytoptext.text = GameController.instance.profile.playerKeys.ToString();
	        cointoptext.text = GameController.instance.profile.coins.ToString();
	        // Matches the selected model's enum name against the digit string i+1. PM1 contains
	        // "1" at i = 0, which shows FREE; a name containing "3" would match at i = 2 and show
	        // characterprices[2]. If several indices match, the last one written wins.
	        for (int i = 0; i < characterprices.Count; ++i)
	        {
	            if (selectPlayer.instance.typeOfPlayerModel.ToString().Contains((i + 1).ToString()))
	            {
	                if(i != 0)
	                {
	                    charactercoinprice.text = characterprices[i].ToString();
	                } else
	                {
	                    charactercoinprice.text = "FREE";
	                }
	            }
	        }
	    }

	    // The four preview models are shown only by openCharacterPanel. This hides them on any
	    // frame the character panel is inactive, however it was closed.
	    if(!characterPanel.activeSelf)
	    {
	        newplayer1.SetActive(false);
	        newplayer2.SetActive(false);
	        newplayer3.SetActive(false);
	        newplayer4.SetActive(false);
	    }

	    // The sprite is reassigned only once Invite_FR and its profile sprite exist, and only when
	    // it differs from the current one.
	    if(profileimage != null && Invite_FR.instance != null && Invite_FR.instance.profilesprite != null 
	    && profileimage.sprite != Invite_FR.instance.profilesprite)
	    {
	        profileimage.sprite = Invite_FR.instance.profilesprite;
	    }
	}
	public void GotoScorePanel()
	{
		scorepanel.SetActive(true);
		game_play_UI.SetActive(false);
	}
	/// <summary>
	/// Menu panels are hidden now, but the gameplay UI appears only after the 0.1 s wait in
	/// OpenGamePlay. The loading object is switched on meanwhile.
	/// </summary>
	public void opengotoGamePlay()
	{
	    Setting_page.SetActive(false);
	    inAppPanel.SetActive (false);
		optionpanel.SetActive (false);
		mainPage.SetActive (false);
		characterPanel.SetActive (false);
		boardPanel.SetActive (false);
		storePanel.SetActive (false);
		// Started by name, so it can be stopped with StopCoroutine("OpenGamePlay").
		StartCoroutine ("OpenGamePlay");
        Debug.Log("TAP AGAIN TAP AGAIN TAP ");
        if (GameController.instance.obscoinpowerupscript != null)
        {
            GameController.instance.obscoinpowerupscript.ClearAllGameObjects();
        }
        loadingdata.SetActive(true);
    }

    IEnumerator OpenGamePlay()
    {
        yield return new WaitForSeconds(0.1f);
        game_play_UI.SetActive(true);
        // isselected is set true here and reset to false by openMainPage. The model is set to PM1
        // before choosePlayer, whatever was picked on the character panel.
        Singleton<GameControllerStatic>.Instance.isselected = true;
        selectPlayer.instance.typeOfPlayerModel = UIMOVEMODE.PM1;
        selectPlayer.instance.choosePlayer();
    }
	public void openSetting_page()
	{
		// Loads a fresh profile from storage rather than using GameController's copy, and shows
		// its coin count in highscoretext.
		PlayerProfile profile = new PlayerProfile();
		profile = profile.LoadPlayerProfile();
		instance.highscoretext.text = profile.coins.ToString();
		Setting_page.SetActive (true);
		mainPage.SetActive (false);
	    Utils.TakeSnapShot();
	}
	public void openInAppPanel()
	{
		game_play_UI.SetActive (false);
		Setting_page.SetActive (false);
		inAppPanel.SetActive (true);
		optionpanel.SetActive (false);
		mainPage.SetActive (false);
		characterPanel.SetActive (false);
		boardPanel.SetActive (false);
	}
	public void openStorePanel()
	{
		game_play_UI.SetActive (false);
		Setting_page.SetActive (false);
		inAppPanel.SetActive (false);
		optionpanel.SetActive (false);
		mainPage.SetActive (false);
		characterPanel.SetActive (false);
		boardPanel.SetActive (false);
		storePanel.SetActive (true);
	}
	public void openOptionPanel()
	{
		game_play_UI.SetActive (false);
		Setting_page.SetActive (false);
		inAppPanel.SetActive (false);
		optionpanel.SetActive (true);
		mainPage.SetActive (false);
		characterPanel.SetActive (false);
		boardPanel.SetActive (false);
	}
	/// <summary>
	/// Full reset of every panel, which also clears the isselected flag that OpenGamePlay sets.
	/// </summary>
	public void openMainPage()
	{
		game_play_UI.SetActive (false);
		Setting_page.SetActive (false);
		inAppPanel.SetActive (false);
		optionpanel.SetActive (false);
		mainPage.SetActive (true);
		characterPanel.SetActive (false);
		boardPanel.SetActive (false);
		loosepanel.SetActive (false);
		scorepanel.SetActive (false);
		storePanel.SetActive (false);
		mysteryBoxPanel.SetActive (false);
		leaderBoardPanel.SetActive(false);
		pausepage.SetActive (false);
		Singleton<GameControllerStatic>.Instance.isselected = false;
	}
	public void openCharacterPanel()
	{
		game_play_UI.SetActive (false);
		Setting_page.SetActive (false);
		inAppPanel.SetActive (false);
		optionpanel.SetActive (false);
		mainPage.SetActive (false);
		characterPanel.SetActive (true);
		boardPanel.SetActive (false);
		newplayer1.SetActive (true);
		newplayer2.SetActive (true);
		newplayer3.SetActive (true);
		newplayer4.SetActive (true);
		// Enables the selectPlayer component on this same GameObject along with the four preview
		// models.
		this.gameObject.GetComponent<selectPlayer> ().enabled = true;
	}
	public void openBoardPanel()
	{
		game_play_UI.SetActive (false);
		Setting_page.SetActive (false);
		inAppPanel.SetActive (false);
		optionpanel.SetActive (false);
		mainPage.SetActive (false);
		characterPanel.SetActive (false);
		boardPanel.SetActive (true);
	}
	public void ActivateLooseWindow()
	{
		loosepanel.SetActive (true);
		mainPage.SetActive (false);
	}

	/// <summary>
	/// Ignored while the character is dead. It needs a player controller, a mode other than
	/// HOVERBOARD and at least one board. With 2 boards, one press leaves 1, saves the profile and
	/// updates the counter at once rather than waiting for Update.
	/// </summary>
	public void HoverboardButton()
	{
		if (GameController.instance.playercontroller != null && GameController.instance.playercontroller.isCharacterDeath)
			return;
		if (GameController.instance.playercontroller != null && 
		GameController.instance.playercontroller.player_mode != PLAYERMOVEMODE.HOVERBOARD 
		&& GameController.instance.profile.skateboard > 0)
		{
			GameController.instance.playercontroller.player_mode = PLAYERMOVEMODE.HOVERBOARD;
			GameController.instance.profile.skateboard--;
			GameController.instance.profile.SavePlayerProfile ();
			instance.playerkeytext.text = GameController.instance.profile.skateboard.ToString ();
			GameController.instance.screenblinkeffect.SetActive(true);
			GameController.instance.StopFullScreenEffect ();
		}	
	}
	/// <summary>
	/// Spends one key to bring the player back. It clears the death flag, sets RUN, saves, hides
	/// the lose panel and calls ResetRunMode last, after the mode is already RUN. With no keys
	/// nothing changes and the lose panel stays open.
	/// </summary>
	public void KeyRevive()
	{
		if(GameController.instance.profile.playerKeys > 0)
		{
			GameController.instance.playercontroller.isCharacterDeath = false;
			GameController.instance.playercontroller.player_mode = PLAYERMOVEMODE.RUN;
			GameController.instance.profile.playerKeys--;
			GameController.instance.profile.SavePlayerProfile ();
			GameController.instance.screenblinkeffect.SetActive(true);
			GameController.instance.StopFullScreenEffect ();
			loosepanel.SetActive (false);
			GameController.instance.playercontroller.ResetRunMode();
		}
	}

	public void openleaderboard() {
			game_play_UI.SetActive (false);
		Setting_page.SetActive (false);
		inAppPanel.SetActive (false);
		optionpanel.SetActive (false);
		mainPage.SetActive (false);
		characterPanel.SetActive (false);
		mainPage.SetActive (false);
		boardPanel.SetActive (false);
		leaderBoardPanel.SetActive(true);
		Invite_FR.instance.FriendsLeaderboard();
	}

	/// <summary>
	/// Does nothing while the character is dead. Otherwise it hides the other panels, shows the
	/// pause page and flags the player controller as paused.
	/// </summary>
	public void Pauseoperation()
	{
		if (GameController.instance.playercontroller != null && 
		GameController.instance.playercontroller.isCharacterDeath)
		{
			return;
		}
		pausepage.SetActive (true);
		game_play_UI.SetActive (false);
		Setting_page.SetActive (false);
		inAppPanel.SetActive (false);
		optionpanel.SetActive (false);
		mainPage.SetActive (false);
		characterPanel.SetActive (false);
		boardPanel.SetActive (false);
		loosepanel.SetActive (false);
		scorepanel.SetActive (false);
		storePanel.SetActive (false);
		mysteryBoxPanel.SetActive (false);
		leaderBoardPanel.SetActive(false);
		GameController.instance.playercontroller.isPauseMode = true;
	}

	/// <summary>
	/// Erases every PlayerPrefs key, then reloads the current scene so all scripts start again from
	/// an empty store.
	/// </summary>
	public void ClearPrefs()
	{
	    PlayerPrefs.DeleteAll();
	    Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Writes the profile through SavePlayerProfileFakeAmount, then reloads the scene so scripts
	/// read the profile again.
	/// </summary>
	public void FakeAmount()
	{
	    PlayerProfile profile = new PlayerProfile();
	    profile.SavePlayerProfileFakeAmount();
	    Application.LoadLevel(Application.loadedLevel);
	}
}
