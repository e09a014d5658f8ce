using System;
using System.Linq;
using TorlaVik;
using UnityEngine;
using Xunit;

public class RunEventTests
{
	static Tutorial Tutorial { get { return (Tutorial)Listeners.instance.GetTagetClass(typeof(Tutorial)); } }

	/// <summary>Runs until the player has stood still for a second at a tutorial marker.</summary>
	static void RunToHalt(GameRun game)
	{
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
			Assert.Contains("== TutorialPage", game.StartRun() + game.Run("show"));
			foreach (var (marker, wrong, right, lane) in new[] { (TARGETSWIPEMODE.RIGHT, "left", "right", "RIGHT"), (TARGETSWIPEMODE.LEFT, "up", "left", "CENTER"),
				(TARGETSWIPEMODE.UP, "down", "up", "CENTER"), (TARGETSWIPEMODE.DOWN, "left", "down", "CENTER") })
			{
				RunToHalt(game);
				Assert.Equal(marker, Tutorial.GetTargetSwipeMode);
				float x = GameRun.Player.transform.position.x, z = GameRun.Player.transform.position.z;
				game.Run("swipe " + wrong, "wait 0.5");
				Assert.Equal((x, z), (GameRun.Player.transform.position.x, GameRun.Player.transform.position.z));
				Assert.Contains("lane " + lane, game.Run("swipe " + right, "wait 0.5", "show"));
			}
			game.Run("wait 1.5");
			Assert.Equal((PLAYERMOVEMODE.NONE, TARGETSWIPEMODE.HOVERBOARD), (GameRun.Player.PlayerMoveMode, Tutorial.GetTargetSwipeMode));
			game.Run("tap hoverboardbutton", "wait 1.5");
			Assert.Equal(1, PlayerPrefs.GetInt("TutorialCompleted", 0));
			Assert.False(Tutorial.isTutorialMode);
			Assert.Contains("lane LEFT", game.Run("swipe left", "wait 0.5", "show"));

			game.Run("wait 5", "tap pausebutton", "tap HomeBtn", "tap Setting", "tap ResetBtn", "tap SettingPage/Homepage");
			Assert.Equal(0, PlayerPrefs.GetInt("TutorialCompleted", 1));
			Assert.Contains("== TutorialPage", game.StartRun() + game.Run("show"));
			RunToHalt(game);
			Assert.Equal(TARGETSWIPEMODE.RIGHT, Tutorial.GetTargetSwipeMode);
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
			int coins = Listeners.instance.profile.coins;
			game.RunTo(176, dodge: true);
			Assert.Equal(PLAYERMOVEMODE.MAGNET, GameRun.Player.PlayerMoveMode);
			Assert.True(GameRun.Player.transform.Find("magnet").gameObject.activeSelf);
			game.RunTo(200, dodge: true);
			Assert.Equal(coins + 5, Listeners.instance.profile.coins);

			game.RunTo(377, dodge: true);
			Assert.Equal(PLAYERMOVEMODE.FLY, GameRun.Player.PlayerMoveMode);
			game.Run("wait 1.5");
			Assert.True(GameRun.Player.transform.position.y > 8);
			Assert.NotEmpty(GameObject.Find("AirCoins").GetComponentsInChildren<CoinCollider>());
			Assert.False(GameRun.Player.transform.Find("Police").gameObject.activeSelf);
			Assert.Equal("jetpacksprite", ((UnityEngine.UI.Image)Build.Get(GameRun.Page<GamePlay>(), "powerupimage")).sprite.name);
			game.RunUntil(() => GameRun.Player.PlayerMoveMode != PLAYERMOVEMODE.FLY, seconds: 10);
			Assert.Equal(PLAYERMOVEMODE.AIRTOGROUND, GameRun.Player.PlayerMoveMode);
			game.RunUntil(() => !GameRun.Player.transform.Find("Body").gameObject.activeSelf, seconds: 1);
			game.RunUntil(() => GameRun.Player.PlayerMoveMode == PLAYERMOVEMODE.RUN, seconds: 2);
			Assert.True(GameRun.Player.transform.Find("Body").gameObject.activeSelf);
			Assert.Equal(7.66f, GameRun.Player.transform.position.y, 2);
			game.RunTo(477, dodge: true);
			Assert.Equal(PLAYERMOVEMODE.SNEAKERPEAK, GameRun.Player.PlayerMoveMode);

			game.RunUntil(() => GameRun.Player.GetComponent<CharacterController>().isGrounded, seconds: 2);
			float top = 0;
			game.Run("swipe up");
			game.RunUntil(() => (top = Math.Max(top, GameRun.Player.transform.position.y)) > 0 && GameRun.Player.GetComponent<CharacterController>().isGrounded, seconds: 3);
			Assert.InRange(top, 16, 18);

			int keys = Listeners.instance.profile.playerKeys;
			game.RunTo(585, dodge: true);
			Assert.Equal(keys + 1, new PlayerProfile().LoadPlayerProfile().playerKeys);
			Assert.True(GameRun.Player.IsPlayerMysteryCollected);
			Assert.Empty(Engine.Errors);
		}
	}
}
