using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Facebook.MiniJSON;

/// <summary>
/// Handles Facebook sign-in, the profile picture download and the friends list. sc points at
/// whichever instance ran Awake last.
/// </summary>
public class shareScript : MonoBehaviour {
	public GameObject UIFBusername;
	public GameObject UIFBuserprofilepicture;
	private string fileName = "screenshot.png";
	public WWWForm wwwForm;
	public static shareScript sc;
	public List<object> friendsList;
	public List<object> noUserFriendsList;
	private Dictionary<string, object> faceProfile;
	private Dictionary<string, object> fd;
	public Dictionary<string, string> fu;
	private int i=0;
	public GameObject profilePic;
	public Texture2D showtexture;
	public static Dictionary<string, string> profile = null;
	private int nameretries;
	private const int MAX_RETRIES = 3;

	void Awake(){
		sc = this;
	}

	// Use this for initialization
	void Start () {
		if (RunnerGame.Utils.imageTexture != null) {
			showtexture=RunnerGame.Utils.imageTexture;
			// The sprite rect is the whole cached texture, whatever its size.
			profilePic.GetComponent<Image>().sprite=Sprite.Create(showtexture, new Rect(0,0,showtexture.width,showtexture.height), new Vector2 (0,0));
		}
	}

	public void shareScreenshot() {
		// The SDK calls SetInit once it is ready. It calls onHideUnity when its overlay hides or
		// shows the game.
		FB.Init(SetInit, onHideUnity, null);
	}

	public void SetInit(){
		print ("fb initialised");
		if (FB.IsLoggedIn) {
			DealWithFbmenu (true);
			StartCoroutine (TakeScreenshot ());
		} else {
			print ("fb login failed");
		}
	}

	public void onHideUnity(bool isGameShown){
		//facebook hide unity call back
	}

	public void FBLogin(){
		FB.Login("email,user_friends,publish_actions", AuthCallBack);
	}
	
	/*
	 * This function handles the result of the login function.
	 * The flow (if new to the app):
	 * User install the app -> App welcome screen user logs through facebook ->new window states
	 * the app details with Allow or cancel buttons. -> this function recieves these results and 
	 * deals with them appropriately.
	 */

	private void AuthCallBack(FBResult result){
		if(FB.IsLoggedIn){
			Debug.Log ("fb login worked");
			DealWithFbmenu(true);
		}else{
			Debug.Log ("login failed");
			DealWithFbmenu(false);
		}
	}
	
	/*
	 * this function takes a screen shot of the screen and uploads it to the phots section on
	 * the players FB acount.
	 */
	private IEnumerator TakeScreenshot() {

		// ReadPixels has to wait until the frame has finished rendering, or it reads an incomplete
		// back buffer.
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		// RGB24 drops alpha and false skips mipmaps; the PNG only needs the visible colours.
		Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false );
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0 );
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		// Create a Web Form
		wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "Screenshot.png");
		
		FB.API("me/photos",Facebook.HttpMethod.POST, APICallback, wwwForm);

	}

	void shareCallBack(FBResult result){
		if (result.Error != null) {
			print("there is problem in sharing");
		}
	}

	public void DealWithFbmenu(bool isLoggedin){
		if(isLoggedin && FB.IsLoggedIn){

			// The signed-in user's own picture, named by the access token.
			StartCoroutine(WaitAndDownload("https://graph.facebook.com/me/picture?type=large&access_token="+FB.AccessToken));
			FB.API("/me/",Facebook.HttpMethod.GET,FBAPICallback);
		}

	}

	void FBAPICallback(FBResult result)
	{
		if (!String.IsNullOrEmpty(result.Error))
		{
			Debug.Log("FBAPICallback: Error getting user info: + " + result.Error);
		}
		else //successfully logged in through FB
		{
			faceProfile = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
			// The friends query is chained here so it only runs after the profile request has
			// succeeded.
			FB.API("/me?fields=friends.fields(installed,id,first_name)",Facebook.HttpMethod.GET,FBAPICallbackFriends);
		}
	}

	void FBAPICallbackFriends(FBResult result){
		if (!String.IsNullOrEmpty(result.Error))
		{
			Debug.Log("Error Gettin Friends Lsit");
		}else{//successfully logged in to get friends also sharing permission given
			Debug.Log("Getting Friends List\n" + result.Text);
			Dictionary<string, object> friendsDictionary = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
			object tempfriendsDictionary;
			List<object> FullfriendsListData=new List<object>();
			// If the response has no "friends" key, both lists keep their previous contents.
			if(friendsDictionary.TryGetValue("friends", out tempfriendsDictionary))
			{
				FullfriendsListData= (List<object>)((Dictionary<string,object>)tempfriendsDictionary)["data"];
				Debug.Log(FullfriendsListData.Count+"   FRIENDS COUNT");
				friendsList=new List<object>();
				noUserFriendsList=new List<object>();
				
				for(int i=0;i<FullfriendsListData.Count;i++){
					fd=(Dictionary<string, object>)FullfriendsListData[i];
					// Each friend gets a new dictionary, so list entries never share state. Every
					// friend goes into noUserFriendsList.
					fu=new Dictionary<string,string>();
					fu["id"]=fd["id"].ToString();
					fu ["name"]=fd["first_name"].ToString();
					noUserFriendsList.Add(fu);
					object install_status;
					// Only the presence of "installed" is checked, not its value.
					if(fd.TryGetValue("installed", out install_status)){
						friendsList.Add(fu);//those who use my game will have a show
					}
				}
			}
		}
	}

	IEnumerator WaitAndDownload(string url){
		
		WWW www=new WWW(url);
		
		// Polls once per frame until the request completes.
		while(!www.isDone){
			Debug.Log("www is not done");
			yield return null;
			
		}
		
		// A failed download leaves the picture as it was.
		if(www.isDone && string.IsNullOrEmpty(www.error)){
			
			Texture2D textFb2=new Texture2D(128,128,TextureFormat.ARGB32,false);
			www.LoadImageIntoTexture(textFb2);
			Debug.Log("www is done"+www.bytes.Length);
			
			// Only the first downloaded picture is cached; later downloads only update the
			// displayed sprite.
			if(RunnerGame.Utils.imageTexture==null){
				RunnerGame.Utils.imageTexture=www.texture;
			}

			showtexture=www.texture;
			profilePic.GetComponent<Image>().sprite=Sprite.Create(showtexture, new Rect(0,0,showtexture.width,showtexture.height), new Vector2 (0,0));
			
		}
		www.Dispose();
		yield return url;
		
	}

	public void DealWithProfilePicture(FBResult result){
	}
	
	//this is the callback function of the name quarry
	public void DealWithname(FBResult result){
		if (result.Error != null){
			// On error the same query is sent again, at most MAX_RETRIES times.
			if (nameretries++ < MAX_RETRIES)
				FB.API("/me?fields=id,first_name", Facebook.HttpMethod.GET, DealWithname);
			return;
		}
		profile = Util.DeserializeJSONProfile(result.Text);
		Text UItext = UIFBusername.GetComponent<Text>();
		UItext.text="Hello , \n"+profile["first_name"];//updates the UIFBusername text with the retrived text
	}


	public void APICallback(FBResult result){
		if (result.Error != null) {
			print("there is problem in uploading the photo: " + result.Error);
		}
	}

}
