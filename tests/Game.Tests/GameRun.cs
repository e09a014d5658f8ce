using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as the start runs it: a fresh engine, the start's levels, a prefs file of its own, and
/// the start's typed commands.
/// </summary>
sealed class GameRun : IDisposable
{
	public readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
	/// <summary>The social stand-in's users and uploads.</summary>
	public readonly string SocialFile = Path.Combine(Path.GetTempPath(), "social-" + Guid.NewGuid() + ".json");

	public GameRun(bool boot = true, string prefsFile = null, bool tutorialDone = false)
	{
		PrefsFile = prefsFile ?? PrefsFile;
		Environment.SetEnvironmentVariable("UNITY_PREFS", PrefsFile);
		Environment.SetEnvironmentVariable("FB_DATA", SocialFile);
		PlayerPrefs.Reload();
		Engine.Reset();
		FB.Reset();
		GoogleIAB.AnswerPaidForTest(false);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		if (tutorialDone) PlayerPrefs.SetInt("TutorialCompleted", 1);
		Scenes.Register();
		Engine.Load(0);
		if (boot) Run("wait 8");
	}

	public string Run(params string[] commands) { return string.Concat(commands.Select(Commands.Run)); }

	public static T Page<T>() where T : MonoBehaviour { return (T)TargetsViewer.GetTagetClass(typeof(T)); }

	public static LagosePlayerController Player { get { return (LagosePlayerController)Listeners.instance.GetTagetClass(typeof(LagosePlayerController)); } }

	/// <summary>Starts a run from Home as a player does: Play, then a tap on the screen.</summary>
	public string StartRun() { return Run("tap Play", "tap", "wait 0.1"); }

	/// <summary>
	/// Runs frames until the condition holds, swiping as a player would at each obstacle in the
	/// player's lane (up over a JUMP, down under a DOWN) when dodge is set.
	/// </summary>
	public void RunUntil(Func<bool> done, bool dodge = false, float seconds = 60)
	{
		var handled = new HashSet<GameProp>();
		for (int frame = 0; frame < seconds / Time.step && !done(); frame++)
		{
			Engine.Frame();
			if (!dodge) continue;
			Vector3 p = Player.transform.position;
			foreach (var track in (List<GameObject>)Build.Get(DummyTrackGenerator.instance, "generatedtracks"))
				foreach (var prop in track.GetComponentsInChildren<GameProp>())
				{
					float ahead = prop.transform.position.z - p.z;
					if (Math.Abs(prop.transform.position.x - p.x) < 1 && ahead > 2 && ahead < 9 && Player.GetComponent<CharacterController>().isGrounded && handled.Add(prop))
						Run(prop.obstacle_type == OBSTACLE_TYPE.DOWN ? "swipe down" : "swipe up");
				}
		}
		Assert.True(done(), "the run did not get there in time: " + Commands.Show());
	}

	/// <summary>A game booted on a stored profile that the change sets.</summary>
	public static GameRun Stored(Action<PlayerProfile> change)
	{
		var game = new GameRun(boot: false, tutorialDone: true);
		var profile = new PlayerProfile().LoadPlayerProfile();
		change(profile);
		profile.SavePlayerProfile();
		game.Run("wait 8");
		return game;
	}

	public static PlayerProfile Saved { get { return new PlayerProfile().LoadPlayerProfile(); } }

	public void RunTo(float z, bool dodge = false) { RunUntil(() => Player.transform.position.z >= z, dodge); }

	public void Dispose() { Engine.Reset(); }
}
