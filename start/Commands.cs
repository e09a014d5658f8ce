// The typed commands the start reads, one a line: tap NAME (or Page/NAME), tap, swipe
// left|right|up|down, wait SECONDS, show, background, foreground, quit.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>Carries out one command and returns what it prints.</summary>
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string arg = words.Length > 1 ? words[1].Trim() : null;
		switch (words[0])
		{
			case "tap":
				if (arg == null) Input.Tap();
				else
				{
					GameObject target = Find(arg);
					if (target == null) return "no active " + arg + "\n";
					EventSystem.Tap(target);
				}
				Engine.Frame();
				return "";
			case "swipe":
				Vector2 direction = arg == "left" ? new Vector2(-1, 0) : arg == "right" ? new Vector2(1, 0) : arg == "up" ? new Vector2(0, 1) : new Vector2(0, -1);
				Input.Swipe(direction);
				Engine.Run(3 * Time.step);
				return "";
			case "wait":
				Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				return "";
			case "show": return Show();
			case "background": Engine.ApplicationPause(true); return "";
			case "foreground": Engine.ApplicationPause(false); return "";
			case "quit": Application.Quit(); return "";
			default: return "unknown command: " + line + "\n";
		}
	}

	/// <summary>The active object of that name, or NAME under the active object Page for Page/NAME.</summary>
	public static GameObject Find(string path)
	{
		string[] parts = path.Split('/');
		GameObject found = GameObject.Find(parts[0]);
		foreach (var part in parts.Skip(1))
			found = found?.GetComponentsInChildren<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == part);
		return found;
	}

	/// <summary>The screen as text: the active pages with their texts and buttons, then the player.</summary>
	public static string Show()
	{
		var screen = new StringBuilder();
		if (Application.loadedLevel == 0)
			foreach (var t in GameObject.Find("SplashCanvas").GetComponentsInChildren<Transform>().Skip(1))
				screen.Append("  ").Append(t.gameObject.name).Append(t.GetComponent<Slider>() != null ? " " + t.GetComponent<Slider>().value.ToString("0.0", CultureInfo.InvariantCulture) : "").Append('\n');
		foreach (var page in TargetsViewer.pages2 ?? new System.Collections.Generic.List<MonoBehaviour>())
		{
			if (page == null || !page.gameObject.activeInHierarchy) continue;
			screen.Append("== ").Append(page.gameObject.name).Append('\n');
			foreach (var t in page.GetComponentsInChildren<Transform>().Skip(1))
			{
				GameObject go = t.gameObject;
				if (go.GetComponent<Button>() != null) screen.Append("  [").Append(go.name).Append("]\n");
				if (go.GetComponent<Toggle>() != null) screen.Append("  [").Append(go.name).Append(go.GetComponent<Toggle>().isOn ? " on]\n" : " off]\n");
				if (go.GetComponent<Text>() != null) screen.Append("  ").Append(go.name).Append(": ").Append(go.GetComponent<Text>().text).Append('\n');
			}
		}
		if (Listeners.instance != null)
		{
			var player = Listeners.instance.GetTagetClass(typeof(LagosePlayerController)) as LagosePlayerController;
			if (player != null)
			{
				Vector3 p = player.transform.position;
				string lane = Math.Abs(p.x - 0.65f) < 0.05f ? "LEFT" : Math.Abs(p.x - 4.86f) < 0.05f ? "RIGHT" : Math.Abs(p.x - player.StartPosition.x) < 0.05f ? "CENTER" : "between";
				screen.Append(string.Format(CultureInfo.InvariantCulture, "{7}: lane {0}, mode {1}, play {2}, position {3}, coins {4} (this run {5}), score {6}\n",
					lane, player.PlayerMoveMode, player.playmode, p, Listeners.instance.profile.coins, player.gameplaypoints.localcoinamount, player.gameplaypoints.localscore, player.gameObject.name));
			}
		}
		return screen.ToString();
	}
}
