/*
 * Checks the running game through GameRun: the start from home, swipes and lanes, obstacles,
 * coins, score, the multiplier, track segments, the level timer, the bridge speed and the combined
 * building meshes. Most tests boot with tutorialDone, so runs skip the tutorial. They advance
 * frames with RunTo or RunUntil to fixed z positions, then read the player, the track generator
 * and the shown page text. Fields such as the generator's track list and the player's speed are
 * read by name through Build.Get.
 */
using System;
using System.Linq;
using TorlaVik;
using UnityEngine;
using Xunit;

public class RunTests
{
	[Fact]
	public void A_run_starts_from_home_and_moves_forward()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			game.Run("tap Play");
			// Play alone leaves the Party object in place. The following tap removes it and starts
			// the run, which reaches z 20 to 25 after one second.
			Assert.True(GameObject.Find("Party") != null);
			string shown = game.Run("tap", "wait 1", "show");
			Assert.StartsWith("== GamePlay\n", shown);
			Assert.DoesNotContain("== TutorialPage", shown);
			Assert.Null(GameObject.Find("Party"));
			Assert.Equal((PLAYERMOVEMODE.RUN, PLAYMODE.PLAY), (GameRun.Player.PlayerMoveMode, GameRun.Player.playmode));
			Assert.InRange(GameRun.Player.transform.position.z, 20, 25);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void Each_swipe_changes_lane_jumps_or_slides()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			game.StartRun();
			var animation = GameRun.Player.GetComponent<LagosePlayerAnimation>();
			var chaser = GameRun.Player.GetComponent<PoliceCharacterAnimation>();
			// Left then right returns to CENTER, and the chaser plays its own animation for each
			// lane change.
			Assert.Contains("lane CENTER", game.Run("swipe left", "swipe right", "wait 0.5", "show"));
			game.Run("swipe left");
			Assert.True(chaser.policeanimation.IsPlaying("policeleft"));
			Assert.Contains("lane LEFT", game.Run("wait 0.5", "show"));
			Assert.Contains("lane RIGHT", game.Run("swipe right", "wait 0.5", "swipe right", "wait 0.5", "show"));
			// A right swipe from RIGHT keeps RIGHT. A swipe of only 0.005 across is too short to
			// count, so the lane stays RIGHT.
			Assert.Contains("lane RIGHT", game.Run("swipe right", "wait 0.5", "show"));
			Input.Swipe(new Vector2(-0.005f, 0));
			Assert.Contains("lane RIGHT", game.Run("wait 0.5", "show"));
			// Checked 0.3 seconds after an up swipe, the height is between 9 and 13. A down swipe
			// in the air drops the player by more than 1 within 0.1 seconds, and on the ground a
			// down swipe slides at height 7.66.
			game.Run("swipe up", "wait 0.3");
			Assert.Equal(LAGOSEANIMATIONS.JUMP, animation.GetLagoseAnimationMode);
			Assert.InRange(GameRun.Player.transform.position.y, 9, 13);
			float high = GameRun.Player.transform.position.y;
			game.Run("swipe down", "wait 0.1");
			Assert.True(GameRun.Player.transform.position.y < high - 1);
			game.Run("wait 1", "swipe down");
			Assert.Equal(LAGOSEANIMATIONS.SLIDE, animation.GetLagoseAnimationMode);
			Assert.Equal(7.66f, GameRun.Player.transform.position.y, 2);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void The_matching_swipe_passes_an_obstacle_and_another_swipe_hits_it()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			game.StartRun();
			// The up swipe at z 122 clears the obstacle ahead, so the run goes on to z 150. The
			// down swipe at z 222 is the wrong move: it stops the player between z 228 and 230,
			// and the key revive is offered.
			game.RunTo(122);
			game.Run("swipe up");
			game.RunTo(150);
			Assert.Equal(PLAYERMOVEMODE.RUN, GameRun.Player.PlayerMoveMode);

			game.RunTo(222);
			game.Run("swipe down", "wait 1");
			Assert.Equal(PLAYERMOVEMODE.NONE, GameRun.Player.PlayerMoveMode);
			Assert.InRange(GameRun.Player.transform.position.z, 228, 230);
			Assert.Contains("[keyrevivebutton]", game.Run("show"));
		}
	}

	[Fact]
	public void Coins_raise_the_coin_text_the_profile_and_flash()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			game.StartRun();
			// The first coin is reached by z 21, starting the flash and the coin sound. By z 45
			// there are 10, and the profile and the run's local count then grow together up to z
			// 160.
			game.RunTo(21);
			Assert.True(GameRun.Player.transform.Find("Flash").GetComponent<Animation>().IsPlaying("flash"));
			Assert.Contains(GameObject.Find("Sound").GetComponents<AudioSource>(), a => a.clip.name == "coin" && a.isPlaying);
			game.RunTo(45);
			Assert.Contains("  coin: 10\n", game.Run("show"));
			Assert.Equal((10, 10), (Listeners.instance.profile.coins, GameRun.Player.gameplaypoints.localcoinamount));
			game.RunTo(160, dodge: true);
			Assert.InRange(Listeners.instance.profile.coins, 11, 20);
			Assert.Equal(Listeners.instance.profile.coins, GameRun.Player.gameplaypoints.localcoinamount);
		}
	}

	[Fact]
	public void The_score_grows_with_distance_and_is_saved_and_shown_again()
	{
		string prefs;
		using (var game = new GameRun(tutorialDone: true))
		{
			prefs = game.PrefsFile;
			game.StartRun();
			// At z 100 the shown score is 96. Going home through pause stores a score of 156,
			// which the settings page shows, and a second GameRun on the same prefs file shows it
			// again.
			game.RunTo(100);
			Assert.Contains("  scoretext: 96\n", game.Run("show"));
			game.Run("tap pausebutton", "tap HomeBtn");
			Assert.Contains("  Score: 156\n", game.Run("tap Setting", "show"));
		}
		using (var game = new GameRun(prefsFile: prefs))
			Assert.Contains("  Score: 156\n", game.Run("tap Setting", "show"));
	}

	[Fact]
	public void The_multiplier_label_follows_the_score_with_coins_counted_at_the_multiplier()
	{
		// With the default profile the label reads 3x. Stored with 2000 coins, it reads 4x, and
		// player_x holds the same 4.
		using (var game = new GameRun(tutorialDone: true))
			Assert.Contains("  twox: 3x\n", game.StartRun() + game.Run("wait 0.5", "show"));
		using (var game = GameRun.Stored(p => p.coins = 2000))
		{
			Assert.Contains("  twox: 4x\n", game.StartRun() + game.Run("wait 0.5", "show"));
			Assert.Equal(4, Listeners.instance.profile.player_x);
		}
	}

	[Fact]
	public void The_track_spawns_ahead_removes_behind_and_switches_the_next_segment_on()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			game.StartRun();
			// Track01 does not exist at the start and is loaded by z 56 at z 100. Its obstacles
			// stay switched off until the player reaches z 65.
			Assert.False(GameObject.Find("Track01(Clone)") != null);
			game.RunTo(56);
			GameObject next = GameObject.Find("Track01(Clone)");
			Assert.Equal(100, next.transform.position.z, 2);
			Assert.False(next.transform.Find("Obstacles").gameObject.activeSelf);
			game.RunTo(65);
			Assert.True(next.transform.Find("Obstacles").gameObject.activeSelf);
			Assert.Single(next.transform.Find("TrackController").GetComponentsInChildren<PropCollider>());

			// By z 152 Track00 is gone, and the generated list holds only the segments at z 100
			// and z 200.
			game.RunTo(121, dodge: true);
			Assert.Contains(GameObject.Find("Sound").GetComponents<AudioSource>(), a => a.clip.name == "horn" && a.isPlaying);
			game.RunTo(152, dodge: true);
			Assert.Null(GameObject.Find("Track00"));
			Assert.Equal(new[] { 100f, 200f }, ((System.Collections.Generic.List<GameObject>)Build.Get(DummyTrackGenerator.instance, "generatedtracks")).Select(t => t.transform.position.z));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void After_MAX_TRACKER_seconds_the_next_level_group_and_map_amount()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			game.StartRun();
			float start = Time.time;
			// The level group changes between 29.8 and 30.1 seconds of game time after the run
			// starts, and the map value becomes 2. Within 20 more seconds the track index reaches
			// 5.
			game.RunUntil(() => DummyTrackGenerator.instance.tracklowerlimit == 5, dodge: true, seconds: 40);
			Assert.Equal(2, PlayerProfile.GetMapValue());
			Assert.InRange(Time.time - start, 29.8f, 30.1f);
			game.RunUntil(() => DummyTrackGenerator.instance.currenttrackindex >= 5, dodge: true, seconds: 20);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void The_bridge_slows_the_player_to_10_and_its_end_restores_20()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			// SetMapValue(2) opens level 2 on the map. The speed reads 10 on the bridge at z 118
			// and about 20 again by z 197.
			PlayerProfile.SetMapValue(2);
			game.Run("tap MapButton", "tap 2", "wait 0.1");
			game.RunTo(118, dodge: true);
			Assert.Equal(PLAYERMOVEMODE.BRIDGE, GameRun.Player.PlayerMoveMode);
			Assert.Equal(10f, (float)Build.Get(GameRun.Player, "speed"));
			game.RunTo(197, dodge: true);
			Assert.Equal(PLAYERMOVEMODE.RUN, GameRun.Player.PlayerMoveMode);
			Assert.Equal(20f, (float)Build.Get(GameRun.Player, "speed"), 1);
		}
	}

	[Fact]
	public void A_segment_combines_its_building_meshes()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			// Track00 exists before any run starts. Its Buildings mesh holds 16 combined vertices,
			// including one at a fixed position, while every mesh below it is switched off.
			Transform buildings = GameObject.Find("Track00").transform.Find("Buildings");
			Assert.Equal(16, buildings.GetComponent<MeshFilter>().mesh.vertices.Length);
			Assert.True(buildings.gameObject.activeSelf);
			Assert.All(buildings.GetComponentsInChildren<MeshFilter>(true).Skip(1), f => Assert.False(f.gameObject.activeSelf));
			Assert.Contains(new Vector3(-3.9f + 14.655f, 6.66f, 50), buildings.GetComponent<MeshFilter>().mesh.vertices);
		}
	}
}
