/*
 * Parses a scores JSON text into a list of Score entries, sorted by score, and fills leaderboard
 * panels through Facebook queries. For each item of the "data" array, the JsonScore constructor
 * adds a panel and has that Score query Facebook for the item's index. Each Score's callbacks
 * write a picture, the name and the score into the leaderboard.lb arrays at that index, which
 * follows JSON order, not sorted order.
 */
using Facebook.MiniJSON;
using RunnerGame;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
public class FbScore : MonoBehaviour {
	
	public static FbScore instance;
	
	public JsonScore userscores;
	
	// Use this for initialization
	void Start ()
	{
		instance = this;
		// Survives scene loads, so the static instance keeps pointing at a live object.
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Replaces the shared Utils.scores with a fresh parse and mirrors it in userscores, so both
	/// fields refer to the same object.
	/// </summary>
	public void ShowScore( string json )
	{
		RunnerGame.Utils.scores = new JsonScore( json );
		userscores = RunnerGame.Utils.scores;
	}
}
	[System.Serializable]
	public class JsonScore
	{
		public static JsonScore instance;
		public List<Score> scores;
		public	JSONObject datajson;

		public PlayerProfile pf = new PlayerProfile ();

	
		public	JsonScore (string json_text)
		{
			scores = new List<Score>();
			
			JSONObject js = new JSONObject (json_text);
			
			datajson = js.GetField ("data");

			
			Debug.Log ("Counts of data "+datajson.Count);
								
			for (int x = 0; x<datajson.Count; x++) {
				JSONObject obj = datajson [x];

				Debug.Log("Counts of data "+datajson[x].ToString());

					Score s = new Score ();
					s.score = int.Parse (obj.GetField ("score").ToString ());
					s.name = obj.GetField ("user").GetField ("name").str;
					s.user_id = obj.GetField ("user").GetField ("id").str;


				Debug.Log("score"+s.score);
				Debug.Log("name"+s.name);
				Debug.Log("userid"+s.user_id);

					scores.Add (s);

				// The panel for index x is added before the queries whose callbacks write into
				// index x.
				leaderboard.lb.AddPanel();
				s.DoPictureQuerryAndDownload(x);

			}
		
		
			// Sorts ascending by score, lowest first; for 50, 20, 80 the list becomes 20, 50, 80.
			scores = scores.OrderBy(x => x.score).ToList();

		}

		void Start ()
		{
			instance = this;
		}
	
	
	
	}
	
	[System.Serializable]
	public class Score
	{
		public GameObject friendImage;
		public int score;
		public string name;
		public string user_id;
		public Texture2D profilepic;
		private int _tempindex;
		/// <summary>
		/// The failed requests of this score that were sent again, at most MAX_RETRIES in all.
		/// </summary>
		private int _retries;
		private const int MAX_RETRIES = 3;
	
		private void DealWithProfilePicture(FBResult result){
			if (result.Error != null){
				Debug.Log("problem uploading pictures");
				return;
			}
			
		
			Debug.Log(result.Texture);
			// The rect is the whole picture, which may be smaller than the 128 by 128 requested.
			profilepic=result.Texture;

				(leaderboard.lb.pics[_tempindex]).GetComponent<Image>().sprite=Sprite.Create(profilepic, new Rect(0,0,profilepic.width,profilepic.height), new Vector2 (0,0));
		
		}

		public void DoPictureQuerryAndDownload(int index)
		{
			_tempindex = index;
			FB.API(Util.GetPictureURL( user_id, 128, 128 ), Facebook.HttpMethod.GET, DealWithProfilePicture);
			FB.API("/me?fields=id,first_name", Facebook.HttpMethod.GET, DealWithname);
			FB.API("/app/scores?fields=score,user.limit(30)",Facebook.HttpMethod.GET,ScoresCallback);
			
		}

		/// <summary>
		/// On success this shows this.name from the scores JSON; the query result's text is not
		/// read.
		/// </summary>
		public void DealWithname(FBResult result){
			if (result.Error != null){
				// Shares _retries with ScoresCallback: after two name failures (counter 0 and 1),
				// only one score resend remains.
				if (_retries++ < MAX_RETRIES)
					FB.API("/me?fields=id,first_name", Facebook.HttpMethod.GET, DealWithname);
				return;
			}
		
			(leaderboard.lb.nameOfFriends[_tempindex]).text=this.name;
		}
		
		//scorescode
		private void ScoresCallback(FBResult result)
		{
			if (result.Error != null)
			{
				// On error the same query is sent again, up to the retry limit.
				if (_retries++ < MAX_RETRIES)
					FB.API("/app/scores?fields=score,user.limit(30)",Facebook.HttpMethod.GET,ScoresCallback);
				return;
			}

			(leaderboard.lb.scoreOfFriends[_tempindex]).text=this.score.ToString();
		}
		
	}
