/*
 * Keeps the player's counters and settings and round-trips them through one compact JSON string
 * stored in PlayerPrefs under the key "PlayerProfile". SavePlayerProfile writes the current
 * fields, LoadPlayerProfile parses that string into a new instance rather than filling this one,
 * and SavePlayerProfileFakeAmount overwrites the same key with fixed numbers. Several JSON keys
 * differ from the field names, and some fields are never written, so they come back at their
 * defaults after a reload. A second key, MapAmount, is kept by the static map helpers and combined
 * with the saved MapLevel.
 */
using UnityEngine;
[System.Serializable]
public class PlayerProfile {
    
        /// <summary>
        /// Saved as "IsFacebook" and read back with bool.Parse.
        /// </summary>
        public bool isfacebookLogin;
    	
        public int coins;
    	
        /// <summary>
        /// Saved only as the truncated whole number under "Score", so a reload restores it without
        /// its fraction.
        /// </summary>
        public float playerscore;
    	
        /// <summary>
        /// Multiplier used by ScoreCalculation; a value of 0 is replaced by 3 when saving.
        /// </summary>
        public float player_x = 0;
    
        /// <summary>
        /// Stored under the JSON key "IsMale".
        /// </summary>
        public int character_code;
    
        /// <summary>
        /// Stored under the JSON key "Character_Code".
        /// </summary>
        public int current_character_code;
    
        public int player_mystery_box;
    
        /// <summary>
        /// Kept as a JSON string and read back through .str rather than parsed.
        /// </summary>
        public string characterstring=string.Empty;
    	
           /// <summary>
        /// Playerscore + 2*X*coins
        /// </summary>
        public int ScoreCalculation
        {
            // Cast truncates; for example, playerscore 500, player_x 3 and coins 200 give 500 +
            // 2*3*200 = 1700.
            get { return (int)(playerscore + (2 * player_x *coins)); }
     	}
    
        public int playerKeys;
    
        public int skateboard;
    
        public long currentScore;
    
        /// <summary>
        /// Not written by SavePlayerProfile, like mysteryboard, magnet and shoes, so a loaded
        /// profile always has its default here.
        /// </summary>
        public int highscore = 0;
    	
        public int mysteryboard;
    	
        public int booster_amount;
    
        public int magnet;
    
        public int shoes;
    
        public int maplevel;
    
        /// <summary>
        /// Used as a 0/1 flag; EscapeTrigger sets it to 1 on the first completion.
        /// </summary>
        public int alllevelcompleted;
    
        /// <summary>
        /// The three progress values start at 1; a loaded 0 is raised to 1.
        /// </summary>
        public int magnet_progress;

        public int supershoes_progress;

        public int booster_progress;
        /// <summary>
    	/// Saves the player profile fake amount.
        /// </summary>
        public void SavePlayerProfileFakeAmount()
        {
            // Writes constants under the same key, replacing any saved profile without touching
            // this instance's fields; a later load yields 20000 coins, X 2 and map level 5.
            JSONObject jsonObject = new JSONObject();
    		jsonObject.AddField("Coins",20000);
    		jsonObject.AddField("X", 2);
    		jsonObject.AddField("IsMale",0);
    		jsonObject.AddField("MysteryBox", 1);
    		jsonObject.AddField("Keys", 100);
    		jsonObject.AddField("Skateboard",100);
    		jsonObject.AddField("Score", 100);
    		jsonObject.AddField("Character_Code", 1);
    		jsonObject.AddField ("IsFacebook", false);
    		jsonObject.AddField ("MagnetProgress", 1);
    		jsonObject.AddField ("ShoesProgress", 1);
    		jsonObject.AddField ("BoosterProgress", 1);
    		jsonObject.AddField ("Booster", 100);
    		jsonObject.AddField("Characters","0");
    		jsonObject.AddField("MapLevel",5);
    		jsonObject.AddField ("AllLevelCompleted", 0);

            
    		// Print(false) produces the compact single-line form that LoadPlayerProfile parses.
    		PlayerPrefs.SetString("PlayerProfile",jsonObject.Print(false));  
        }
    	/// <summary>
    	/// Saves the player profile.
    	/// </summary>
        public void SavePlayerProfile()
        {
    		// Truncates the float score, e.g. 123.9 is stored as 123.
    		currentScore = (int)playerscore;
    		JSONObject jsonObject = new JSONObject();
    		jsonObject.AddField("Coins",coins);
    		// Changes this instance's field as well as the saved value.
    		if (player_x == 0)
    			player_x = 3;
    		jsonObject.AddField("X", player_x);
    		jsonObject.AddField("IsMale",character_code);
            jsonObject.AddField("MysteryBox", player_mystery_box);
    		jsonObject.AddField("Keys", playerKeys);
    		jsonObject.AddField("Skateboard",skateboard);
    		jsonObject.AddField("Score", currentScore);
    		jsonObject.AddField("Character_Code", current_character_code);
    		jsonObject.AddField("IsFacebook",isfacebookLogin);
            jsonObject.AddField("MagnetProgress", magnet_progress);
            jsonObject.AddField("ShoesProgress", supershoes_progress);
            jsonObject.AddField("BoosterProgress", booster_progress);
            jsonObject.AddField("Booster", booster_amount);
            jsonObject.AddField("Characters",characterstring);
            jsonObject.AddField("MapLevel",maplevel);
            jsonObject.AddField ("AllLevelCompleted",alllevelcompleted);

            PlayerPrefs.SetString("PlayerProfile",jsonObject.Print(false));  
        }
    	/// <summary>
    	/// Loads the player profile.
    	/// </summary>
    	/// <returns>The player profile.</returns>
        public PlayerProfile LoadPlayerProfile()
        {
            // With nothing stored, a fresh profile with default field values is returned, its levels
            // and progress at 1.
            string jsonString = PlayerPrefs.GetString("PlayerProfile", string.Empty);
            // A new instance is always returned; the caller must replace its own reference to see
            // loaded data.
            PlayerProfile profiledata = new PlayerProfile();
            if (!string.IsNullOrEmpty(jsonString))
            {
                JSONObject jsonobj = new JSONObject(jsonString);

                profiledata.coins = int.Parse(jsonobj.GetField("Coins").ToString());
                profiledata.player_x = int.Parse(jsonobj.GetField("X").ToString());
                profiledata.player_mystery_box = int.Parse(jsonobj.GetField("MysteryBox").ToString());
                profiledata.playerKeys = int.Parse(jsonobj.GetField("Keys").ToString());
                profiledata.skateboard = int.Parse(jsonobj.GetField("Skateboard").ToString());
                profiledata.currentScore = int.Parse(jsonobj.GetField("Score").ToString());
                // The float score is rebuilt from the saved whole-number score.
                profiledata.playerscore = profiledata.currentScore;
                profiledata.current_character_code = int.Parse(jsonobj.GetField("Character_Code").ToString());
                profiledata.character_code = int.Parse(jsonobj.GetField("IsMale").ToString());
                profiledata.isfacebookLogin = bool.Parse(jsonobj.GetField("IsFacebook").ToString());
    				profiledata.magnet_progress = int.Parse(jsonobj.GetField ("MagnetProgress").ToString()); 
    				profiledata.supershoes_progress = int.Parse(jsonobj.GetField ("ShoesProgress").ToString());
    				profiledata.booster_progress = int.Parse(jsonobj.GetField ("BoosterProgress").ToString ());
    				profiledata.booster_amount = int.Parse(jsonobj.GetField ("Booster").ToString ());
    				profiledata.characterstring = jsonobj.GetField ("Characters").str;
    				profiledata.maplevel = int.Parse(jsonobj.GetField("MapLevel").ToString());
    				profiledata.alllevelcompleted = int.Parse(jsonobj.GetField ("AllLevelCompleted").ToString());
            }
    				// Levels and progress start at 1, so a stored 0, or nothing stored, is lifted to 1 on load.
    				if (profiledata.maplevel == 0)
    					profiledata.maplevel = 1;
    					
    				if (profiledata.magnet_progress == 0)
    					profiledata.magnet_progress = 1;
    					
    				if (profiledata.supershoes_progress == 0)
    					profiledata.supershoes_progress = 1;
    					
    				if (profiledata.booster_progress == 0)
    					profiledata.booster_progress = 1;
            // Fields that have no JSON key keep the defaults set by the new instance.
            return profiledata;
        }
    
    	/// <summary>
    	/// Sets the map value.
    	/// </summary>
    	/// <param name="mapamount">Mapamount.</param>
    	public static void SetMapValue(int mapamount)
    	{
    		Debug.Log ("############################    Map Level " + mapamount);
    		// GetMapValue can still return more, e.g. MapAmount 7 with a saved MapLevel of 20
    		// gives 20.
    		PlayerPrefs.SetInt ("MapAmount",mapamount);
    	}
    	/// <summary>
    	/// Gets the map value.
    	/// </summary>
    	/// <returns>The map value.</returns>
    	public static int GetMapValue()
    	{
    		// The higher of this key and the saved profile's MapLevel, which escape and the cheat set;
    		// 1 when nothing has been stored.
    		return System.Math.Max (PlayerPrefs.GetInt ("MapAmount",1), new PlayerProfile ().LoadPlayerProfile ().maplevel);
    	}

    }
