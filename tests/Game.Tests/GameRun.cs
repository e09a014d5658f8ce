using System;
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

	public GameRun(bool boot = true, string prefsFile = null)
	{
		PrefsFile = prefsFile ?? PrefsFile;
		Environment.SetEnvironmentVariable("UNITY_PREFS", PrefsFile);
		PlayerPrefs.Reload();
		Engine.Reset();
		FB.Reset();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Scenes.Register();
		Engine.Load(0);
		if (boot) Run("wait 8");
	}

	public string Run(params string[] commands) { return string.Concat(commands.Select(Commands.Run)); }

	public static T Page<T>() where T : MonoBehaviour { return (T)TargetsViewer.GetTagetClass(typeof(T)); }

	public void Dispose() { Engine.Reset(); }
}
