/*
 * Checks the sound toggles, the social login gift and the leaderboard, screenshot sharing with
 * score posting, and the offline popups, by tapping through GameRun. Results are read from the
 * scene's AudioSources, the page text, the saved profile and the JSON file at game.SocialFile,
 * which tests seed with users and read back for uploads and scores.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class SocialTests
{
	/// <summary>
	/// Picks the AudioSource on the Sound object whose clip has the given name. First throws if no
	/// source matches.
	/// </summary>
	static AudioSource Source(string clip) { return GameObject.Find("Sound").GetComponents<AudioSource>().First(a => a.clip.name == clip); }

	[Fact]
	public void The_music_toggle_mutes_and_unmutes_the_music_and_the_sound_toggle_the_effects()
	{
		using (var game = new GameRun())
		{
			game.Run("tap Setting");
			Assert.True(Source("background").isPlaying);
			Assert.False(Source("background").mute);
			// The music toggle mutes only the background track. The sound toggle mutes the effects
			// but not the music.
			Assert.Contains("[MusicToggle off]", game.Run("tap MusicToggle", "show"));
			Assert.Equal((true, false), (Source("background").mute, Source("coin").mute));
			game.Run("tap MusicToggle");
			Assert.False(Source("background").mute);
			game.Run("tap SoundToggle");
			Assert.Equal((false, true, true), (Source("background").mute, Source("coin").mute, Source("buttonclick").mute));
			game.Run("tap SoundToggle");
			Assert.False(Source("coin").mute);
		}
	}

	[Fact]
	public void The_first_login_grants_the_gift_once_with_its_popup_and_the_leaderboard_lists_scores_highest_first()
	{
		using (var game = new GameRun())
		{
			// Two users are seeded with the lower score first, so the leaderboard has to sort them
			// itself. Before login, no names are shown.
			File.WriteAllText(game.SocialFile, "{\"users\":[{\"id\":\"11\",\"name\":\"Ada\",\"score\":300},{\"id\":\"12\",\"name\":\"Bo\",\"score\":1200}]}");
			Assert.DoesNotContain("name:", game.Run("tap FriendUp", "show"));
			string shown = game.Run("tap fbloginbtn", "wait 0.5", "show");
			// Bo at 1200 gets rank 0 and Ada at 300 gets rank 1, so the list runs highest first
			// and ranks count from 0.
			Assert.Contains("  name: Bo\n  score: 1200\n  rank: 0\n  name: Ada\n  score: 300\n  rank: 1\n", shown);
			Assert.Contains("titletext: Collected Facebook Reward", shown);
			PlayerProfile gifted = GameRun.Saved;
			Assert.Equal((5000, 25, 10, 5, true), (gifted.coins, gifted.skateboard, gifted.playerKeys, gifted.booster_amount, gifted.isfacebookLogin));
			Assert.Equal(5000, Listeners.instance.profile.coins);

			// A second login must not grant the gift again, must show no error popup, and must not
			// duplicate the two entries.
			shown = game.Run("tap okbutton", "tap fbloginbtn", "wait 0.5", "show");
			Assert.DoesNotContain("ErrorPopup", shown);
			Assert.Equal(5000, GameRun.Saved.coins);
			Assert.Equal(2, shown.Split("  name:").Length - 1);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void Sharing_uploads_the_screenshot_and_hides_the_wait_overlay_and_a_death_posts_the_saved_score()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			game.Run("tap Setting", "tap Facebook", "wait 0.5", "tap okbutton");
			game.Run("tap Share");
			// The wait overlay appears at once and must be gone 0.2 seconds later, after the
			// upload is written.
			Assert.NotNull(GameObject.Find("plswait"));
			game.Run("wait 0.2");
			Assert.Null(GameObject.Find("plswait"));
			JsonNode upload = JsonNode.Parse(File.ReadAllText(game.SocialFile))["uploads"][0];
			Assert.True((int)upload["image_bytes"] > 0);

			game.Run("tap SettingPage/Homepage");
			game.StartRun();
			// The run goes on until the player's move mode is NONE. The wait of 6 seconds lets the
			// score be saved and posted.
			game.RunUntil(() => GameRun.Player.PlayerMoveMode == PLAYERMOVEMODE.NONE);
			game.Run("wait 6");
			long score = GameRun.Saved.currentScore;
			Assert.InRange(score, 120, 130);
			// The saved score must match both the first user's score in the file and the single
			// score held by FbScore.
			Assert.Equal(score, (long)JsonNode.Parse(File.ReadAllText(game.SocialFile))["users"][0]["score"]);
			Assert.Equal(score, FbScore.instance.userscores.scores.Single().score);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void Offline_the_logins_and_restore_show_their_popup_or_panel()
	{
		using (var game = new GameRun())
		{
			Application.internetReachability = NetworkReachability.NotReachable;
			Assert.Contains("titletext: No Internet Connection", game.Run("tap FriendUp", "tap okbutton", "tap fbloginbtn", "show"));
			game.Run("tap okbutton", "tap HomeBtn", "tap Setting");
			Assert.Contains("titletext: No Internet Available", game.Run("tap Facebook", "show"));
			Assert.Contains("titletext: No Internet Connection", game.Run("tap okbutton", "tap RestorePurchase", "show"));
			// Calling the login directly while offline must raise the internet panel and leave FB
			// logged out.
			Invite_FR.instance.FBlogin();
			Assert.True(coinScript.instance.internetPanel.activeSelf);
			Assert.False(FB.IsLoggedIn);
			Assert.Empty(Engine.Errors);
		}
	}
}
