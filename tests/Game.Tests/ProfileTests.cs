/*
 * Checks how PlayerProfile is written to the "PlayerProfile" prefs string as JSON and read back
 * from it. Each test clears UNITY_PREFS and reloads PlayerPrefs itself instead of building a
 * GameRun, so no engine is booted.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ProfileTests
{
	[Fact]
	public void Every_key_is_saved_and_loaded_back_as_whole_numbers()
	{
		Environment.SetEnvironmentVariable("UNITY_PREFS", null);
		PlayerPrefs.Reload();
		// Every field gets a different value, so two swapped fields would show up. The score has a
		// fraction so that its conversion can be checked.
		var profile = new PlayerProfile { coins = 1234, player_x = 5, playerKeys = 7, skateboard = 3, player_mystery_box = 2,
			playerscore = 4321.7f, character_code = 4, current_character_code = 2, isfacebookLogin = true, magnet_progress = 3, supershoes_progress = 4,
			booster_progress = 2, booster_amount = 9, characterstring = "0,2", maplevel = 3, alllevelcompleted = 1 };
		profile.SavePlayerProfile();

		string json = PlayerPrefs.GetString("PlayerProfile");
		// The JSON holds whole numbers: X is written as 5, and the score 4321.7 is written as
		// 4321. That is truncation, not rounding, so currentScore loads as 4321 rather than 4322.
		Assert.Contains("\"X\":5,", json);
		Assert.Contains("\"Score\":4321,", json);
		PlayerProfile loaded = new PlayerProfile().LoadPlayerProfile();
		Assert.Equal((1234, 5f, 7, 3, 2, 2, true), (loaded.coins, loaded.player_x, loaded.playerKeys, loaded.skateboard, loaded.player_mystery_box, loaded.current_character_code, loaded.isfacebookLogin));
		Assert.Equal((3, 4, 2, 9, "0,2", 3, 1), (loaded.magnet_progress, loaded.supershoes_progress, loaded.booster_progress, loaded.booster_amount, loaded.characterstring, loaded.maplevel, loaded.alllevelcompleted));
		Assert.Equal((4321, 4), (loaded.currentScore, loaded.character_code));
	}

	[Fact]
	public void Nothing_stored_loads_a_new_profile_and_stored_zero_levels_load_as_one()
	{
		Environment.SetEnvironmentVariable("UNITY_PREFS", null);
		PlayerPrefs.Reload();
		// DeleteAll empties the prefs, so this load finds no stored profile and builds a new one.
		PlayerPrefs.DeleteAll();
		PlayerProfile fresh = new PlayerProfile().LoadPlayerProfile();
		Assert.Equal((0, 1, 1, 1), (fresh.coins, fresh.magnet_progress, fresh.supershoes_progress, fresh.booster_progress));

		// A default profile is saved here, so its level fields are stored as they stand. After
		// loading, the map level and each power-up level read 1, and player_x reads 3.
		new PlayerProfile().SavePlayerProfile();
		PlayerProfile loaded = new PlayerProfile().LoadPlayerProfile();
		Assert.Equal((1, 1, 1, 1, 3f), (loaded.maplevel, loaded.magnet_progress, loaded.supershoes_progress, loaded.booster_progress, loaded.player_x));
	}
}
