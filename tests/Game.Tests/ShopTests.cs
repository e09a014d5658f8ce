/*
 * Drives the game through scripted taps and waits on GameRun, then checks the saved profile, the
 * page text printed by "show" and live scene objects. Each test owns a GameRun in a using block,
 * and some seed a stored profile with a coin count first. Every test ends by requiring
 * Engine.Errors to be empty. The tests cover character select, a run with the chosen character,
 * the reward page purchases and the store packs with billing answering unpaid or paid.
 */
using System;
using TorlaVik;
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void Character_select_previews_buys_for_coins_refuses_when_short_and_runs_the_chosen_one()
	{
		// Starting at 2000 coins, the first NextBtn shows a price of 1500 and the second shows
		// 2500. Selecting the 2500 one is refused because 2500 is more than 2000.
		using (var game = GameRun.Stored(p => p.coins = 2000))
		{
			Assert.Contains("  Cointext: 2000\n", game.Run("tap Me", "show"));
			Assert.Contains("  pricetext: 1500\n", game.Run("tap NextBtn", "show"));
			Assert.Contains("  pricetext: 2500\n", game.Run("tap NextBtn", "show"));
			Assert.Contains("titletext: Not Enough coin.", game.Run("tap Select", "show"));
			// okbutton closes the refusal, PreviewBtn steps back to the 1500 character, and Select
			// buys it, so 2000 - 1500 leaves 500.
			game.Run("tap okbutton", "tap PreviewBtn", "tap Select", "wait 1");

			Assert.Equal((500, "1"), (GameRun.Saved.coins, GameRun.Saved.characterstring));
			Assert.Equal("Character2", Listeners.instance.currentPlayer.name);
			// The listener's type lookups must resolve to the components on the runner that was
			// just chosen.
			Assert.Same(Listeners.instance.currentPlayer.GetComponent<LagosePlayerAnimation>(), Listeners.instance.GetTagetClass(typeof(LagosePlayerAnimation)));
			Assert.Same(Listeners.instance.currentPlayer.GetComponent<LagosePlayerGadgets>(), Listeners.instance.GetTagetClass(typeof(LagosePlayerGadgets)));
			Assert.StartsWith("== GamePlay\n", game.Run("show"));
			// A second show is taken because the runner's lane, mode and play state are read from
			// a later frame than the page header.
			string running = game.Run("show");
			Assert.True(running.Contains("Character2: lane CENTER, mode RUN, play PLAY"), running);
			Assert.Same(Listeners.instance.currentPlayer.transform.Find("CameraPoint"), GameObject.Find("Camera").GetComponent<PlayerCamera>().target);
			Vector3 camera = GameObject.Find("Camera").transform.position, runner = Listeners.instance.currentPlayer.transform.position;
			// The camera must sit 14 to 16 units behind the runner and 3 to 7 units above it.
			Assert.InRange(runner.z - camera.z, 14, 16);
			Assert.InRange(camera.y - runner.y, 3, 7);

			// Choosing an owned character again after going home must not charge again, and the
			// same runner must stay active.
			game.Run("tap pausebutton", "tap HomeBtn");
			int coins = GameRun.Saved.coins;
			game.Run("tap Me", "tap NextBtn", "tap Select", "wait 0.5");
			Assert.Equal(coins, GameRun.Saved.coins);
			Assert.Equal("Character2", Listeners.instance.currentPlayer.name);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void A_chosen_character_runs_alone_passes_obstacles_with_the_matching_swipes_and_pulls_coins_with_its_magnet()
	{
		using (var game = new GameRun(tutorialDone: true))
		{
			// Leaving character select without buying anything keeps the default Character1.
			game.Run("tap Me", "tap homebtn");
			game.StartRun();
			Assert.Equal("Character1", GameRun.Player.name);
			// No object named Player may exist, so only the chosen character is running.
			Assert.Null(GameObject.Find("Player"));
			game.RunTo(170, dodge: true);
			// The stretch between RunTo(170) and RunTo(200) must add exactly five coins to the
			// in-memory profile.
			int coins = Listeners.instance.profile.coins;
			game.RunTo(200, dodge: true);
			Assert.Equal(coins + 5, Listeners.instance.profile.coins);
			game.RunTo(340, dodge: true);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void The_reward_page_buys_boards_boxes_and_upgrades_for_coins_and_else_the_unpaid_purchase()
	{
		// Worked numbers: BuySkate takes 2800 to 2500, and MagnetCoin takes 2500 to 1000 while the
		// next magnet price reads 3000.
		using (var game = GameRun.Stored(p => p.coins = 2800))
		{
			Assert.Contains("  cointext: 2800\n", game.Run("tap Reward", "show"));
			Assert.Contains("  cointext: 2500\n", game.Run("tap BuySkate", "show"));
			Assert.Equal(1, GameRun.Saved.skateboard);
			Assert.Contains("  buymagnettext: 3000\n", game.Run("tap MagnetCoin", "show"));
			Assert.Equal((1000, 2), (GameRun.Saved.coins, GameRun.Saved.magnet_progress));
			// ShoesCoin leaves coins at 1000 yet raises the progress to 1, and the purchase state
			// becomes SHOES_DURABILITY.
			game.Run("tap ShoesCoin");
			Assert.Equal((1000, 1), (GameRun.Saved.coins, GameRun.Saved.supershoes_progress));
			Assert.Equal(PURCHASE_STATE.SHOES_DURABILITY, RunnerGame.Utils.current_buy_state);

			// The mystery box takes 1000 to 500.
			Assert.StartsWith("== BoxPrizePage\n", game.Run("tap Mystery", "show"));
			PlayerProfile box = GameRun.Saved;
			Assert.Equal((500, 1), (box.coins, box.player_mystery_box));
			// Exactly one of the four prize outcomes must hold after opening: 2 keys, 500 coins, 1
			// booster or 2 boards.
			game.Run("tap OpenPrice", "wait 2");
			PlayerProfile prized = GameRun.Saved;
			Assert.Single(new[] { prized.playerKeys - box.playerKeys == 2, prized.coins - box.coins == 500, prized.booster_amount - box.booster_amount == 1,
				prized.skateboard - box.skateboard == 2 }, true);
			// The DeadPage that follows must show the profile values from after the prize.
			string dead = game.Run("wait 2.5", "show");
			Assert.StartsWith("== DeadPage\n", dead);
			Assert.Contains("  keytext: " + prized.playerKeys + "\n", dead);
			Assert.Contains("  cointext: " + prized.coins + "\n", dead);
			Assert.Contains("  scoreText: " + prized.ScoreCalculation + "\n", dead);
			Assert.StartsWith("== Homepage\n", game.Run("tap DeadPage/Homepage", "show"));

			// With the network reported unreachable, the reward page purchase ends in the internet
			// popup.
			Application.internetReachability = NetworkReachability.NotReachable;
			Assert.Contains("titletext: Internet Not Available", game.Run("tap Reward", "tap BuySkate", "tap BuySkate", "show"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void Store_packs_credit_nothing_unpaid_and_each_its_amount_when_the_billing_answers_paid()
	{
		using (var game = new GameRun())
		{
			// Billing has not yet answered paid, so these taps must credit nothing.
			game.Run("tap Shop");
			foreach (var pack in new[] { "StackofCoin", "VaultofCoin", "BunchofKey", "CrateofKey" })
				game.Run("tap " + pack);
			Assert.Equal((0, 0), (GameRun.Saved.coins, GameRun.Saved.playerKeys));

			GoogleIAB.AnswerPaidForTest(true);
			// Each pack is measured against a snapshot taken just before its tap, so the credits
			// pile up across the loop.
			foreach (var (pack, coins, keys) in new[] { ("StackofCoin", 7500, 0), ("PileofCoin", 45000, 0), ("BagofCoins", 180000, 0), ("ChestofCoin", 500000, 0),
				("VaultofCoin", 1200000, 0), ("BunchofKey", 0, 25), ("HeapofKey", 0, 110), ("StackofKey", 0, 300), ("CrateofKey", 0, 650) })
			{
				PlayerProfile before = GameRun.Saved;
				game.Run("tap " + pack);
				Assert.Equal((before.coins + coins, before.playerKeys + keys), (GameRun.Saved.coins, GameRun.Saved.playerKeys));
			}
			// The saved profile and the in-memory profile must agree once all the credits are
			// added.
			Assert.Equal(GameRun.Saved.coins, Listeners.instance.profile.coins);
			game.Run("tap HomeBtn", "tap Setting", "tap RestorePurchase");
			Assert.Empty(Engine.Errors);
		}
	}
}
