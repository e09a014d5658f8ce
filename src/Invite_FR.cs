/*
 * Handles the Facebook side of the game: login, the player's profile picture, posting and reading
 * scores for the friends leaderboard, and sharing a screenshot. Awake publishes the object as the
 * static instance, and Start keeps it alive across scene loads. Both login paths lead to
 * FriendsLeaderboard and to a one-time Facebook gift guarded by a saved profile flag. Leaderboard
 * answers are turned into a list of ChunkData and handed on as an event, while SetScore posts the
 * saved score and then reads the scores back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using UnityEngine.UI;
using RunnerGame;
using TorlaVik;
using System;
using System.Net.Sockets;

public class Invite_FR : MonoBehaviour
{
	/// <summary>
	/// The same permission set is asked for by both CallFBSignUp and FBlogin.
	/// </summary>
	private const string permissions = "email,publish_actions,public_profile,user_friends,user_likes";

	public GameObject scoreObject;

	public List<object> friendsList;
	public List<object> noUserFriendsList;
	private Dictionary<string, object> faceProfile;
	private Dictionary<string, object> fd;

	public Dictionary<string, string> fu;

	public GameObject UIFBAvatar;

	public Texture2D  profilepic;
	public Sprite profilesprite;



	public static Invite_FR instance;

	private string profileurl;
	private string userid;
	private string profilename;
	private float timer;
	private float MAX_TIMER = 5f;
	/// <summary>
	/// Counts re-requests made by DealWithProfilePicture; it is never reset, so the object makes at
	/// most three picture retries over its whole lifetime (re-requests happen while the count is 0,
	/// 1 and 2).
	/// </summary>
	private int pictureretries;
	private const int MAX_RETRIES = 3;

	/// <summary>
	/// Starts as an empty lambda, so invoking it with no handler attached does nothing instead of
	/// throwing.
	/// </summary>
	public System.Action<bool> nethandler = a => {
	};

	private void Awake ()
	{
		instance = this;

	}
	public bool isInitialized;
	public void CallFBInit ()
	{
		FB.Init (OnInitComplete, OnHideUnity, null);
	}

	List<object> scoresList = null;

	void Start ()
	{
		// ScoresCallback calls FbScore.instance, so a score object is created here when none is
		// present yet.
		if (FbScore.instance == null) {
			Instantiate (scoreObject, Vector3.zero, Quaternion.identity);
		}
		DontDestroyOnLoad (gameObject);
	}

	void OnInitComplete ()
	{
		isInitialized = true;
	}

	void OnHideUnity (bool isGameShown)
	{
		// Game time is stopped while the Facebook interface hides the game and restarted when the
		// game is shown again.
		if (isGameShown) {
			Time.timeScale = 1;    // Resume your game
		} else {
			Time.timeScale = 0;    // Pause your game
		}
	}

	private void CallFBSignUp ()
	{
		FB.Login (permissions, LoginCallbackSignUp);
	}

	void LoginCallbackSignUp (FBResult result)
	{
		string s;
		if (result.Error != null)
			s = "Error Response:\n" + result.Error;
		else if (!FB.IsLoggedIn) {
			s = "Login Error";

		} else {
			s = "Login was successful!";
			// The flag is set and saved before the reward is applied, so any later login skips
			// this block. SuccessBuyItem grants the reward that matches current_buy_state, which
			// is why the state is set to FACEBOOK_GIFT just before.
			if (!Listeners.instance.profile.isfacebookLogin) {
				Listeners.instance.profile.isfacebookLogin = true;
				Listeners.instance.profile.SavePlayerProfile ();
				Utils.current_buy_state = PURCHASE_STATE.FACEBOOK_GIFT;
				Listeners.instance.profile = Utils.SuccessBuyItem ();
			}
			instance.FriendsLeaderboard ();
		}

	}


	private void WaitAndFbCallback ()
	{
		MyDebug.Log ("Enter Friend Call back ");

		MyDebug.Log ("Enter Friend Call back Scores Leaderboard ");
		// Sends the same request as FriendsLeaderboard, but without its connectivity and login
		// checks.
		FB.API ("/app/scores?fields=score,user.limit(30)", HttpMethod.GET , LeaderboardOperation);
	}

	void DealWithProfilePicture (FBResult result)
	{
		if (result.Error != null) {
			Debug.Log ("problem with getting profile picture");
			// Re-requests with this same callback, at most MAX_RETRIES times.
			if (pictureretries++ < MAX_RETRIES)
				FB.API (Util.GetPictureURL (fu ["id"], 128, 128), HttpMethod.GET , DealWithProfilePicture);
			return;
		}
		Image UserAvatar = UIFBAvatar.GetComponent<Image> ();

		// The rect is the whole texture, which may be smaller than the 128 by 128 requested.
		UserAvatar.sprite = Sprite.Create (result.Texture, new Rect (0, 0, result.Texture.width, result.Texture.height), new Vector2 (0, 0));
	}

	public void QueryScores ()
	{
		FB.API ("/app/scores?fields=score,user.limit(30)", HttpMethod.GET , ScoresCallback);
	}

	void ScoresCallback (FBResult result)
	{
		Debug.Log ("Scores callback: " + result.Text);

		// The raw response text goes to FbScore for display and is also parsed and kept in
		// scoresList.
		FbScore.instance.ShowScore (result.Text);

		scoresList = Util.DeserializeScores (result.Text);
	}


	public void FBlogin ()
	{
		// When offline, no login is tried and the internet panel is shown instead.
		if (isSocketInternet) {
			FB.Login (permissions, ProfilePhotoCallback);

		} else {
			coinScript.instance.internetPanel.SetActive (true);
		}
	}

	void ProfileImage ()
	{
		// Download progress is ignored. When the download finishes, the texture becomes a sprite
		// at 128 pixels per unit, and that sprite is sent to GamePlay's profile picture action.
		StartCoroutine (Util.DownloadImage (Util.getImageUrl (userid), progress => {
								  
		},www=>{
			
			profilepic= www.texture;
			profilesprite = Sprite.Create (profilepic, new Rect (0,0,profilepic.width,profilepic.height), Vector2.zero,128F);
			GamePlay gp =  (GamePlay)TargetsViewer.GetTagetClass(typeof(GamePlay));
				EventSender.SendEvent(gp.profilepicaction,profilesprite);
		}));
	}

	void ProfilePhotoCallback (FBResult result)
	{


		Debug.Log ("FB login worked!" + result.Text.ToString());

		if (FB.IsLoggedIn) {
			// Each field is optional; a missing field leaves the value from an earlier login in
			// place, and ProfileImage then uses whatever userid holds.
			JSONObject request = new JSONObject (result.Text);



			if (request.HasField ("url")) {
				profileurl = request.GetField ("url").str;
			}

			if (request.HasField ("user_id")) {
				userid = request.GetField ("user_id").str;
			}
			if (request.HasField ("name")) {
				profilename = request.GetField ("name").str;
			}
			ProfileImage ();


				// The leaderboard is requested before the gift check, so it also loads on logins
				// after the first.
				FriendsLeaderboard ();
			if (!Listeners.instance.profile.isfacebookLogin) {
				Listeners.instance.profile.isfacebookLogin = true;
				Listeners.instance.profile.SavePlayerProfile ();
				Utils.current_buy_state = PURCHASE_STATE.FACEBOOK_GIFT;
				Listeners.instance.profile = Utils.SuccessBuyItem ();
				Singleton<Displayer>.Instance.Display(new ErrorPopup.PopupData("Collected Facebook Reward ", () => {
				}));
			}
		}
		else
			Debug.Log ("FB Login fail");
	}

	void LeaderboardOperation (FBResult result)
	{
		// An error or an empty response sends no leaderboard event.
		if (result.Error == null && !string.IsNullOrEmpty (result.Text)) {
			List<ChunkData> ch = new List<ChunkData> ();
			JSONObject json = new JSONObject (result.Text);
			var data = json.GetField("data");
			for (int i = 0; i < data.Count; i++) {
				// The score is read with ToString because it is a number in the JSON, while the
				// name and id are read as strings through str.
				string score = data[i].GetField ("score").ToString ();
				string pname = data [i].GetField ("user").GetField ("name").str;
				string id=data [i].GetField ("user").GetField ("id").str;
				ChunkData cd= new ChunkData ();
				cd.profilename = pname;
				cd.profilescore = score;

					cd.id = id;
				// The rank is the zero-based position in the response, so the first entry gets 0.
				cd.ranknumber = i;
				ch.Add (cd);
			}
			EventSender.SendEvent (LeaderboardPanel.instance.chunkaction, ch);
		}

	}

	public void FriendsLeaderboard ()
	{
		// Does nothing, and shows nothing, when offline or when not logged in.
		if (isSocketInternet) {
			if(FB.IsLoggedIn){
			Debug.Log ("Leaderboard operations EEntery ");
			FB.API ("/app/scores?fields=score,user.limit(30)", HttpMethod.GET , LeaderboardOperation);
			}
		}
	}

	public void SetScore ()
	{
		// The posted score is the saved profile's.
		PlayerProfile profile = new PlayerProfile ().LoadPlayerProfile ();
		var scoreData = new Dictionary<string, string> ();
		scoreData ["score"] = profile.currentScore.ToString ();

		FB.API ("/me/scores", HttpMethod.POST, delegate(FBResult response) {
			Debug.Log ("Score submit result: " + response.Text);
			// Queried once the POST has answered, so the result includes this score.
			QueryScores ();
		}, scoreData);
	}

	void CallbackUploadImage (FBResult result)
	{
		// The result is not checked: the please-wait state is turned off whether the upload worked
		// or failed.
		SettingPage sp=  (SettingPage)TargetsViewer.GetTagetClass(typeof(SettingPage));
		EventSender.SendEvent(sp.plswaitactivateacion,false);
	}

	public void ShareImage ()
	{
		StartCoroutine (ShareCoroutine ());
	}
		
	#region Internet
	public  bool isSocketInternet {
		get { 
			// Only mobile data and local network reachability count. This tells the kind of
			// network available, not whether a server can actually be reached.
			if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
				return true;
			} else {
				return false;
			}
		}
	}

	#endregion
	IEnumerator ShareCoroutine ()
	{
		string path = Utils.getPath ("1.png");
		// The old file is removed first so that the wait loop below doesn't find the previous
		// screenshot and upload it again.
		System.IO.File.Delete (path);
		// On a phone the name is put under the persistent data path, where getPath reads it.
		Application.CaptureScreenshot ("1.png"); 
		// The screenshot file is written later, so this waits until it is there before reading it.
		while (!System.IO.File.Exists (path))
			yield return null;

		// The saved screenshot is read back as bytes through a file URL.
		WWW www = new WWW ("file://" + path);
		yield return www;
		byte[] screenshot = www.bytes;
		WWWForm wwwForm = new WWWForm ();
		// The upload is a form with the image under the field "image" and a caption under "name".
		wwwForm.AddBinaryData ("image", screenshot, "picture.png");
		wwwForm.AddField ("name", "Lagose Score Pic");

		FB.API ("me/photos", HttpMethod.POST, CallbackUploadImage, wwwForm);

	}
}
