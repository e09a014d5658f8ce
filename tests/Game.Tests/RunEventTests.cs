/*
 * Plays whole runs through GameRun and checks the events met along the way: tutorial markers,
 * power-ups, the hoverboard, side hits and the chaser, the key revive, death, pause, the map and
 * the escape ending. Most tests start with StartRun and advance with RunTo or RunUntil. These run
 * engine frames until a z position or condition is reached and fail the test if it is not reached
 * in time. With dodge set, they swipe past obstacles in the player's lane. The z positions mark
 * the points on each test's track where the checked event happens. Checks read the player
 * controller, the tutorial and the saved profile between commands.
 */
using System;
using System.Linq;
using TorlaVik;
using UnityEngine;
using Xunit;

public class RunEventTests
{
	/// <summary>
	/// Finds the tutorial controller through Listeners, the same way GameRun finds the player.
	/// </summary>
	static Tutorial Tutorial { get { return (Tutorial)Listeners.instance.GetTagetClass(typeof(Tutorial)); } }

	/// <summary>Runs until the player has stood still for a second at a tutorial marker.</summary>
	static void RunToHalt(GameRun game)
	{
		// A halt shows as a zero direction vector while grounded. The one-second wait that follows
		// proves the player really stays put, to one decimal place of z.
		game.RunUntil(() => GameRun.Player.direct_vec == Vector3.zero && GameRun.Player.GetComponent<CharacterController>().isGrounded);
		float z = GameRun.Player.transform.position.z;
		game.Run("wait 1");
		Assert.Equal(z, GameRun.Player.transform.position.z, 1);
	}

	[Fact]
	public void The_tutorial_halts_at_each_marker_until_its_swipe_and_replays_after_a_settings_reset()
	{
		using (var game = new GameRun())
		{
			// Without tutorialDone, the first run opens the tutorial page.
			Assert.Contains("== TutorialPage", game.StartRun() + game.Run("show"));
			// Each tuple holds the marker expected at a halt, a wrong swipe that must be ignored,
			// the right swipe, and the lane shown afterwards. The lane goes to RIGHT, then back to
			// CENTER, and the up and down swipes leave it there.
			foreach (var (marker, wrong, right, lane) in new[] { (TARGETSWIPEMODE.RIGHT, "left", "right", "RIGHT"), (TARGETSWIPEMODE.LEFT, "up", "left", "CENTER"),
				(TARGETSWIPEMODE.UP, "down", "up", "CENTER"), (TARGETSWIPEMODE.DOWN, "left", "down", "CENTER") })
			{
				RunToHalt(game);
				Assert.Equal(marker, Tutorial.GetTargetSwipeMode);
				float x = GameRun.Player.transform.position.x, z = GameRun.Player.transform.position.z;
				// The wrong swipe must leave both x and z unchanged, so the player neither changes
				// lane nor moves on.
				game.Run("swipe " + wrong, "wait 0.5");
				Assert.Equal((x, z), (GameRun.Player.transform.position.x, GameRun.Player.transform.position.z));
				Assert.Contains("lane " + lane, game.Run("swipe " + right, "wait 0.5", "show"));
			}
			// After the four markers the player waits, stopped, for the hoverboard tap. That tap
			// completes the tutorial and stores TutorialCompleted as 1, after which swipes act
			// freely.
			game.Run("wait 1.5");
			Assert.Equal((PLAYERMOVEMODE.NONE, TARGETSWIPEMODE.HOVERBOARD), (GameRun.Player.PlayerMoveMode, Tutorial.GetTargetSwipeMode));
			game.Run("tap hoverboardbutton", "wait 1.5");
			Assert.Equal(1, PlayerPrefs.GetInt("TutorialCompleted", 0));
			Assert.False(Tutorial.isTutorialMode);
			Assert.Contains("lane LEFT", game.Run("swipe left", "wait 0.5", "show"));

			// The reset is reached through pause, home and the settings page. It puts
			// TutorialCompleted back to 0, so the next run replays the tutorial from its first
			// marker.
			game.Run("wait 5", "tap pausebutton", "tap HomeBtn", "tap Setting", "tap ResetBtn", "tap SettingPage/Homepage");
			Assert.Equal(0, PlayerPrefs.GetInt("TutorialCompleted", 1));
			Assert.Contains("== TutorialPage", game.StartRun() + game.Run("show"));
			RunToHalt(game);
			Assert.Equal(TARGETSWIPEMODE.RIGHT, Tutorial.GetTargetSwipeMode);
			// At the first marker a left swipe is the wrong one and must keep the player in
			// CENTER. On failure, the message shows the screen text and the tutorial flag.
			string after = game.Run("swipe left", "wait 0.5", "show");
			Assert.True(after.Contains("lane CENTER"), after + Tutorial.isTutorialMode);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void Power_ups_magnet_pulls_coins_jetpack_flies_and_lands_blinking_shoes_jump_higher_key_and_box_are_kept()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			game.StartRun();
			game.RunTo(170, dodge: true);
			// Coins are counted from z 170, so the five checked at z 200 are the ones collected
			// while the magnet is on.
			int coins = Listeners.instance.profile.coins;
			game.RunTo(176, dodge: true);
			Assert.Equal(PLAYERMOVEMODE.MAGNET, GameRun.Player.PlayerMoveMode);
			Assert.True(GameRun.Player.transform.Find("magnet").gameObject.activeSelf);
			game.RunTo(200, dodge: true);
			Assert.Equal(coins + 5, Listeners.instance.profile.coins);

			// The jetpack picked up before z 377 must lift the player above y 8 within 1.5 seconds
			// and hide the chaser. The page's power-up image is read by name through Build.Get.
			game.RunTo(377, dodge: true);
			Assert.Equal(PLAYERMOVEMODE.FLY, GameRun.Player.PlayerMoveMode);
			game.Run("wait 1.5");
			Assert.True(GameRun.Player.transform.position.y > 8);
			Assert.NotEmpty(GameObject.Find("AirCoins").GetComponentsInChildren<CoinCollider>());
			Assert.False(GameRun.Player.transform.Find("Police").gameObject.activeSelf);
			Assert.Equal("jetpacksprite", ((UnityEngine.UI.Image)Build.Get(GameRun.Page<GamePlay>(), "powerupimage")).sprite.name);
			// Flight must end in AIRTOGROUND within 10 seconds. The body then blinks, hidden at
			// least once within a second, and is shown again once the player runs at ground height
			// 7.66.
			game.RunUntil(() => GameRun.Player.PlayerMoveMode != PLAYERMOVEMODE.FLY, seconds: 10);
			Assert.Equal(PLAYERMOVEMODE.AIRTOGROUND, GameRun.Player.PlayerMoveMode);
			game.RunUntil(() => !GameRun.Player.transform.Find("Body").gameObject.activeSelf, seconds: 1);
			game.RunUntil(() => GameRun.Player.PlayerMoveMode == PLAYERMOVEMODE.RUN, seconds: 2);
			Assert.True(GameRun.Player.transform.Find("Body").gameObject.activeSelf);
			Assert.Equal(7.66f, GameRun.Player.transform.position.y, 2);
			game.RunTo(477, dodge: true);
			Assert.Equal(PLAYERMOVEMODE.SNEAKERPEAK, GameRun.Player.PlayerMoveMode);

			// The jump is measured from the ground. Top keeps the highest y seen until the player
			// is grounded again, and with the shoes it must fall between 16 and 18.
			game.RunUntil(() => GameRun.Player.GetComponent<CharacterController>().isGrounded, seconds: 2);
			float top = 0;
			game.Run("swipe up");
			game.RunUntil(() => (top = Math.Max(top, GameRun.Player.transform.position.y)) > 0 && GameRun.Player.GetComponent<CharacterController>().isGrounded, seconds: 3);
			Assert.InRange(top, 16, 18);

			// The key is checked in the saved profile, not in memory, so picking it up must save
			// it at once. The box flag is set, and the run then ends on the box prize page.
			int keys = Listeners.instance.profile.playerKeys;
			game.RunTo(585, dodge: true);
			Assert.Equal(keys + 1, new PlayerProfile().LoadPlayerProfile().playerKeys);
			Assert.True(GameRun.Player.IsPlayerMysteryCollected);
			game.RunUntil(() => GameRun.Player.PlayerMoveMode == PLAYERMOVEMODE.NONE);
			Assert.StartsWith("== BoxPrizePage\n", game.Run("wait 6", "show"));
			PlayerProfile box = GameRun.Saved;
			game.Run("tap OpenPrice", "wait 3");
			PlayerProfile prized = GameRun.Saved;
			// Compares the saved profiles from before and after OpenPrice. Assert.Single with true
			// passes only when exactly one of the four prizes was given: 2 keys, 500 coins, 1
			// booster or 2 hoverboards.
			Assert.Single(new[] { prized.playerKeys - box.playerKeys == 2, prized.coins - box.coins == 500, prized.booster_amount - box.booster_amount == 1,
				prized.skateboard - box.skateboard == 2 }, true);
			Assert.StartsWith("== DeadPage\n", game.Run("wait 2", "show"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void The_hoverboard_needs_a_board_spends_one_and_absorbs_a_hit()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			game.StartRun();
			// With no boards stored, the hoverboard button leaves the player running.
			game.Run("tap hoverboardbutton");
			Assert.Equal(PLAYERMOVEMODE.RUN, GameRun.Player.PlayerMoveMode);
		}
		// Stored boots on a profile with 2 boards, so the button works and the shown count drops
		// from 2 to 1 when one is spent.
		using (var game = GameRun.Stored(p => p.skateboard = 2))
		{
			Assert.Contains("  hoverboard: 2\n", game.StartRun() + game.Run("show"));
			game.RunTo(60);
			Assert.Contains("  hoverboard: 1\n", game.Run("swipe left", "tap hoverboardbutton", "show"));
			Assert.Equal(PLAYERMOVEMODE.HOVERBOARD, GameRun.Player.PlayerMoveMode);
			Assert.True(GameRun.Player.transform.Find("hoverboard").gameObject.activeSelf);
			game.Run("swipe right", "wait 1");
			Assert.Equal(LAGOSEANIMATIONS.BOARDIDLE, GameRun.Player.GetComponent<LagosePlayerAnimation>().GetLagoseAnimationMode);
			// By z 135 the board is gone but the player still runs, so the hit was taken on the
			// board. The profile keeps the one board left.
			game.RunTo(135);
			Assert.Equal(PLAYERMOVEMODE.RUN, GameRun.Player.PlayerMoveMode);
			Assert.False(GameRun.Player.transform.Find("hoverboard").gameObject.activeSelf);
			Assert.Equal(1, Listeners.instance.profile.skateboard);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void A_side_hit_pushes_back_a_lane_and_brings_the_chaser_and_the_fourth_counted_hit_kills()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			game.StartRun();
			// The chaser is the player's child named Police, and its local z is how far behind the
			// player it runs.
			GameObject police = GameRun.Player.transform.Find("Police").gameObject;
			// The swipes at z 365 and 385 set the lane so that the left swipe at z 412 strikes a
			// side obstacle. The player is pushed back to CENTER, and the chaser comes at least 5
			// closer but stays at least 10 behind.
			game.RunTo(365, dodge: true);
			game.Run("swipe left");
			game.RunTo(385);
			game.Run("swipe right");
			game.RunTo(412);
			Assert.Equal(PLAYERMOVEMODE.RUN, GameRun.Player.PlayerMoveMode);
			float behind = police.transform.localPosition.z;
			game.Run("swipe left", "wait 0.5");
			Assert.Contains("lane CENTER", game.Run("show"));
			Assert.True(police.activeSelf);
			Assert.InRange(police.transform.localPosition.z, behind + 5, -10);

			// From z 420 the player runs in the left lane, so the hit near z 476 is the fourth
			// counted one and kills. The chaser's attack plays, then the dead page opens, and
			// Homepage puts the player back at z 5.
			game.RunTo(420);
			game.Run("swipe left");
			game.RunTo(470);
			Assert.Contains("lane LEFT", game.Run("show"));
			Assert.Equal(PLAYERMOVEMODE.RUN, GameRun.Player.PlayerMoveMode);
			game.RunTo(476);
			game.Run("wait 0.6");
			Assert.Equal((PLAYERMOVEMODE.DEATH, PLAYMODE.DEATH), (GameRun.Player.PlayerMoveMode, GameRun.Player.playmode));
			game.Run("wait 3");
			Assert.True(police.GetComponent<Animation>().IsPlaying("policeattack"));
			Assert.StartsWith("== DeadPage\n", game.Run("wait 3", "show"));
			Assert.StartsWith("== Homepage\n", game.Run("tap Homepage", "show"));
			Assert.Equal(5, GameRun.Player.transform.position.z, 1);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void A_deadly_hit_opens_the_key_panel_two_keys_revive_and_fewer_start_the_unpaid_purchase()
	{
		// Stored boots on a profile with 3 keys. The first death comes between z 128 and 130. A
		// revive takes 2 keys, which the saved profile shows at once, and KEYMODE still holds at z
		// 150.
		using (var game = GameRun.Stored(p => p.playerKeys = 3))
		{
			game.StartRun();
			game.RunUntil(() => GameRun.Player.PlayerMoveMode == PLAYERMOVEMODE.NONE);
			Assert.InRange(GameRun.Player.transform.position.z, 128, 130);
			Assert.Contains("  keynumber: 3\n", game.Run("show"));
			game.Run("tap keyrevivebutton", "wait 0.5");
			Assert.Equal(1, new PlayerProfile().LoadPlayerProfile().playerKeys);
			Assert.Equal(PLAYERMOVEMODE.KEYMODE, GameRun.Player.PlayerMoveMode);
			Assert.DoesNotContain("[keyrevivebutton]", game.Run("show"));
			game.RunTo(150);
			Assert.Equal(PLAYERMOVEMODE.KEYMODE, GameRun.Player.PlayerMoveMode);

			// At the second death only 1 key is left, fewer than the 2 a revive needs, so the
			// button starts the TWICE_KEY purchase instead. GameRun's constructor answers
			// purchases as unpaid, so the player stays stopped and the key count stays at 1.
			game.RunUntil(() => GameRun.Player.PlayerMoveMode == PLAYERMOVEMODE.NONE);
			Assert.Contains("  keynumber: 1\n", game.Run("show"));
			game.Run("tap keyrevivebutton", "wait 1");
			Assert.Equal(PURCHASE_STATE.TWICE_KEY, RunnerGame.Utils.current_buy_state);
			Assert.Equal(PLAYERMOVEMODE.NONE, GameRun.Player.PlayerMoveMode);
			Assert.Equal(1, new PlayerProfile().LoadPlayerProfile().playerKeys);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void A_death_not_revived_ends_on_the_dead_page_whose_play_runs_again_from_zero_coins_and_add_opens_the_store()
	{
		// The run dies with no keys stored. The game page stays up for 4.5 seconds, and by 6
		// seconds the dead page shows this run's 10 coins and the score that the saved profile
		// computes.
		using (var game = new GameRun(tutorialDone: true))
		{
			game.StartRun();
			game.RunUntil(() => GameRun.Player.PlayerMoveMode == PLAYERMOVEMODE.NONE);
			Assert.StartsWith("== GamePlay\n", game.Run("wait 4.5", "show"));
			string dead = game.Run("wait 1.5", "show");
			Assert.StartsWith("== DeadPage\n", dead);
			Assert.Contains("  currentcoin: 10\n", dead);
			Assert.Contains("  scoreText: " + GameRun.Saved.ScoreCalculation + "\n", dead);

			// Play on the dead page restarts near z 5. By z 45 the profile holds 20 coins while
			// the run's local count starts again at 10, so earlier coins are kept but not counted
			// in the new run.
			Assert.StartsWith("== GamePlay\n", game.Run("tap DeadPage/Play", "wait 0.1", "show"));
			Assert.InRange(GameRun.Player.transform.position.z, 5, 8);
			game.RunTo(45);
			Assert.Equal((20, 10), (Listeners.instance.profile.coins, GameRun.Player.gameplaypoints.localcoinamount));

			game.RunUntil(() => GameRun.Player.PlayerMoveMode == PLAYERMOVEMODE.NONE);
			// Add on the dead page opens the store. Leaving the store goes home with no dead page
			// left behind and the player back at z 5.
			Assert.Contains("== StorePage\n", game.Run("wait 6", "tap Add", "show"));
			Assert.StartsWith("== Homepage\n", game.Run("tap StorePage/HomeBtn", "show"));
			Assert.DoesNotContain("== DeadPage", game.Run("show"));
			Assert.Equal(5, GameRun.Player.transform.position.z, 1);
			// Reading the saved score before and after "background" checks that backgrounding at
			// home does not change the stored score.
			long score = GameRun.Saved.currentScore;
			game.Run("wait 0.5", "background");
			Assert.Equal(score, GameRun.Saved.currentScore);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void Pause_resumes_or_goes_home_and_the_background_saves()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			game.StartRun();
			game.RunTo(50);
			// Pause must hold z still through a second of frames, and Resume must let the player
			// cover more than 5 in half a second.
			Assert.StartsWith("== Pausepage\n", game.Run("tap pausebutton", "show"));
			float z = GameRun.Player.transform.position.z;
			game.Run("wait 1");
			Assert.Equal((PLAYMODE.PAUSE, z), (GameRun.Player.playmode, GameRun.Player.transform.position.z));
			Assert.StartsWith("== GamePlay\n", game.Run("tap ResumeBtn", "wait 0.5", "show"));
			Assert.True(GameRun.Player.transform.position.z > z + 5);

			// "background" both pauses and saves the profile. The non-zero check keeps the
			// equality from passing on two empty profiles.
			game.Run("background");
			Assert.Equal(PLAYMODE.PAUSE, GameRun.Player.playmode);
			Assert.Equal(Listeners.instance.profile.coins, new PlayerProfile().LoadPlayerProfile().coins);
			Assert.NotEqual(0, Listeners.instance.profile.coins);
			game.Run("foreground");
			Assert.Equal(PLAYMODE.PLAY, GameRun.Player.playmode);

			game.RunTo(120);
			// These five coins are added only in memory, so the equality after HomeBtn proves that
			// going home saves the profile. Going home also resets the track: Track01 is removed
			// and Track00 sits back at z 0.
			Listeners.instance.profile.coins += 5;
			Assert.StartsWith("== Homepage\n", game.Run("tap pausebutton", "tap HomeBtn", "show"));
			Assert.Equal(Listeners.instance.profile.coins, new PlayerProfile().LoadPlayerProfile().coins);
			Assert.Equal(5, GameRun.Player.transform.position.z, 1);
			game.Run("wait 0.1");
			Assert.Null(GameObject.Find("Track01(Clone)"));
			Assert.Equal(0, GameObject.Find("Track00(Clone)").transform.position.z);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void The_map_shows_levels_up_to_the_saved_amount_and_starts_a_level_at_its_segments()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			// With no map progress saved, only level 1 is shown. After the cheat reload, level 3
			// is shown as well.
			string map = game.Run("tap MapButton", "show");
			Assert.Contains("[1]", map);
			Assert.DoesNotContain("[2]", map);
			game.Run("tap MapPage/homebutton", "tap Cheat", "wait 9");
			map = game.Run("tap MapButton", "show");
			Assert.Contains("[3]", map);

			// Tapping level 2 starts running at once, with no extra tap. The level's tracks begin
			// at index 5, and Track06 is loaded by z 56.
			Assert.StartsWith("== GamePlay\n", game.Run("tap 2", "wait 0.1", "show"));
			Assert.Equal(PLAYERMOVEMODE.RUN, GameRun.Player.PlayerMoveMode);
			Assert.Equal(5, DummyTrackGenerator.instance.tracklowerlimit);
			game.RunTo(56);
			Assert.NotNull(GameObject.Find("Track06(Clone)"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void Escape_shows_the_congratulation_page_and_gives_the_bonus_once()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			// SetMapValue(3) opens level 3 on the map, and the loop plays it twice. Both escapes
			// near z 486 show the congratulation page and store map level 20, but the 100000-coin
			// bonus is added only the first time. The extra 10 allowed are coins picked up between
			// z 480 and 486.
			PlayerProfile.SetMapValue(3);
			for (int escape = 0; escape < 2; escape++)
			{
				game.Run("tap MapButton", "tap 3", "wait 0.1");
				game.RunTo(480, dodge: true);
				int coins = Listeners.instance.profile.coins;
				game.RunTo(486);
				game.Run("wait 0.1");
				string shown = game.Run("show");
				Assert.StartsWith("== CongratulationPage\n", shown);
				Assert.Contains("  totalCoin: " + GameRun.Saved.coins + "\n", shown);
				Assert.DoesNotContain("== GamePlay", shown);
				Assert.InRange(new PlayerProfile().LoadPlayerProfile().coins - coins, escape == 0 ? 100000 : 0, escape == 0 ? 100010 : 10);
				Assert.Equal(20, new PlayerProfile().LoadPlayerProfile().maplevel);
				Assert.Equal(PLAYERMOVEMODE.ESCAPE, GameRun.Player.PlayerMoveMode);
				// In ESCAPE the player rises more than 1 in a second, and the home button is shown
				// 1.5 seconds later.
				float y = GameRun.Player.transform.position.y;
				game.Run("wait 1");
				Assert.True(GameRun.Player.transform.position.y > y + 1);
				Assert.Contains("[homebtn]", game.Run("wait 1.5", "show"));
				Assert.StartsWith("== Homepage\n", game.Run("tap homebtn", "show"));
			}
			Assert.Empty(Engine.Errors);
		}
	}
}
