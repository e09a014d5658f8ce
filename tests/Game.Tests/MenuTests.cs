/*
 * Drives the boot sequence and the home menu through GameRun's typed commands, reading each screen
 * back from the text that "show" returns and matching page headers, button names and labels in it.
 * Each test builds its own GameRun in a using block, so Dispose resets the engine before the next
 * test starts. Between commands some tests also set or read shared state directly, such as
 * Listeners.instance.profile, PlayerPrefs and Application.internetReachability.
 */
using System;
using System.IO;
using TorlaVik;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Boot_shows_the_logo_then_loads_the_game_at_home()
	{
		// With boot off, GameRun skips its own "wait 8", so the logo stages of level 0 can be
		// watched. The waits here add up to the same 8 seconds: 4 for the logo, 1 for the animated
		// logo and 3 more for home.
		using (var game = new GameRun(boot: false))
		{
			Assert.Contains("Logo", game.Run("wait 4", "show"));
			Assert.Contains("AnimatedLogo", game.Run("wait 1", "show"));
			string home = game.Run("wait 3", "show");
			Assert.Equal(1, Application.loadedLevel);
			Assert.StartsWith("== Homepage\n", home);
			Assert.DoesNotContain("== GamePlay", home);
			Assert.True(Invite_FR.instance.isInitialized);
			// The time scale is compared exactly, so any other value left after the home level
			// loads fails this line.
			Assert.Equal(0.9f, Time.timeScale);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void Each_home_button_opens_its_page_and_its_home_button_returns()
	{
		using (var game = new GameRun())
		{
			// Each tuple holds the home button to tap, the page header expected next, and that
			// page's own back button, which is tapped by the path page/button.
			foreach (var (button, page, back) in new[] { ("Me", "ChoosePlayer", "homebtn"), ("Setting", "SettingPage", "Homepage"),
				("FriendUp", "Fbleaderboard", "HomeBtn"), ("Reward", "Puarchasepage", "HomeBtn"), ("Shop", "StorePage", "HomeBtn"), ("MapButton", "MapPage", "homebutton") })
			{
				string shown = game.Run("tap " + button, "show");
				Assert.StartsWith("== " + page + "\n", shown);
				Assert.DoesNotContain("== Homepage", shown);
				Assert.StartsWith("== Homepage\n", game.Run("tap " + page + "/" + back, "show"));
			}
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void Exit_asks_first_and_keeps_its_yes_and_no_after_an_ok_popup()
	{
		using (var game = new GameRun())
		{
			// Going offline first makes FriendUp raise a popup that has only an OK button. The
			// rest of the test checks that an exit popup opened after it shows yes and no but no
			// OK.
			Application.internetReachability = NetworkReachability.NotReachable;
			Assert.Contains("titletext: No Internet Available", game.Run("tap FriendUp", "show"));
			game.Run("tap okbutton", "tap HomeBtn");
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

			string popup = game.Run("tap Exitbutton", "show");
			Assert.Contains("titletext: Are you sure ?", popup);
			Assert.Contains("[yesbutton]", popup);
			Assert.Contains("[nobutton]", popup);
			Assert.DoesNotContain("[okbutton]", popup);
			Assert.DoesNotContain("ErrorPopup", game.Run("tap nobutton", "show"));
			// QuitRequested stays false after No and becomes true only after Yes.
			Assert.False(Engine.QuitRequested);
			game.Run("tap Exitbutton", "tap yesbutton");
			Assert.True(Engine.QuitRequested);
		}
	}

	[Fact]
	public void Cheat_reloads_with_the_rich_profile_and_Reset_with_nothing()
	{
		using (var game = new GameRun())
		{
			// Cheat reloads from level 0. After 1 second the logo level is loaded, and 8 seconds
			// later home is back with the cheat's profile.
			game.Run("tap Cheat", "wait 1");
			Assert.Equal(0, Application.loadedLevel);
			game.Run("wait 8");
			Assert.Equal(1, Application.loadedLevel);
			Assert.Equal((20000, 100, 100, 5), (Listeners.instance.profile.coins, Listeners.instance.profile.playerKeys, Listeners.instance.profile.skateboard, Listeners.instance.profile.maplevel));

			// TutorialCompleted is set here so that the check below proves Reset removes it along
			// with the stored profile.
			PlayerPrefs.SetInt("TutorialCompleted", 1);
			game.Run("tap Reset", "wait 9");
			Assert.Equal(1, Application.loadedLevel);
			Assert.False(PlayerPrefs.HasKey("PlayerProfile") || PlayerPrefs.HasKey("TutorialCompleted"));
			Assert.Equal(0, Listeners.instance.profile.coins);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void After_a_reload_the_static_events_reach_only_the_new_scene()
	{
		// Booting by hand lets TutorialCompleted be set before the first load, so the run after
		// the cheat reload starts without the tutorial.
		using (var game = new GameRun(boot: false))
		{
			PlayerPrefs.SetInt("TutorialCompleted", 1);
			game.Run("wait 8", "tap Cheat", "wait 9", "tap Play", "tap", "wait 1");
			int coins = Listeners.instance.profile.coins;
			// Calling the static CoinCollector must add exactly one coin to the reloaded scene's
			// profile. Together with the empty error list, this shows the event reaches only the
			// new scene.
			Listeners.CoinCollector();
			Assert.Equal(coins + 1, Listeners.instance.profile.coins);
			Assert.Contains("lane LEFT", game.Run("swipe left", "wait 1", "show"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void The_profile_survives_a_restart()
	{
		string prefs;
		// The second GameRun reuses the first game's prefs file. "background" writes the 777 coins
		// to that file, and the second game reads them back.
		using (var game = new GameRun())
		{
			prefs = game.PrefsFile;
			Listeners.instance.profile.coins = 777;
			game.Run("background");
		}
		using (var game = new GameRun(prefsFile: prefs))
			Assert.Equal(777, Listeners.instance.profile.coins);
		// Dispose only resets the engine and leaves the prefs file in the temp folder, so the test
		// deletes the file itself.
		File.Delete(prefs);
	}
}
