// Stand-in for the social login SDK (FB, FBResult, Facebook.HttpMethod and the delegates). Init calls
// back; Login logs in a local user whose id and name come from the settings FB_USER_ID and
// FB_USER_NAME; API keeps users' scores and uploads in the JSON file the setting FB_DATA names
// (so a leaderboard can be given as input) and answers the reads the game makes from it. Answers
// arrive in the next frame, as the SDK's arrive later.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Facebook;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate(FBResult result);
}

public class FBResult
{
	public FBResult(string text, string error = null, Texture2D texture = null)
	{
		Text = text;
		Error = error;
		Texture = texture;
	}
	public string Text { get; private set; }
	public string Error { get; private set; }
	public Texture2D Texture { get; private set; }
}

public static class FB
{
	public static bool IsLoggedIn { get; private set; }
	public static string AccessToken { get { return IsLoggedIn ? "local-token" : ""; } }
	public static string UserId { get { return Environment.GetEnvironmentVariable("FB_USER_ID") ?? "1"; } }
	static string UserName { get { return Environment.GetEnvironmentVariable("FB_USER_NAME") ?? "Player"; } }

	/// <summary>Logs the local user out: a fresh SDK for the next test.</summary>
	public static void Reset() { IsLoggedIn = false; }

	/// <summary>
	/// The onHideUnity and authResponse arguments are ignored, so onHideUnity is never called, and
	/// onInitComplete runs only in the next Frame.
	/// </summary>
	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
	{
		Engine.Later(() => onInitComplete());
	}

	/// <summary>
	/// No dialog is shown and scope is ignored: every call logs in at once and answers with a fixed
	/// token, unlike the SDK, where the user may decline.
	/// </summary>
	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		var me = new JsonObject { ["user_id"] = UserId, ["name"] = UserName, ["access_token"] = AccessToken };
		Engine.Later(() => callback(new FBResult(me.ToJsonString())));
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
	{
		Engine.Later(() => callback(Answer(query.TrimStart('/'), method, formData, null)));
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm form)
	{
		Engine.Later(() => callback(Answer(query.TrimStart('/'), method, null, form)));
	}

	static JsonObject Load()
	{
		string path = Environment.GetEnvironmentVariable("FB_DATA");
		var data = path != null && File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path)).AsObject() : new JsonObject();
		if (data["users"] == null) data["users"] = new JsonArray();
		if (data["uploads"] == null) data["uploads"] = new JsonArray();
		return data;
	}

	static void Save(JsonObject data)
	{
		string path = Environment.GetEnvironmentVariable("FB_DATA");
		if (path != null) File.WriteAllText(path, data.ToJsonString());
	}

	static FBResult Answer(string query, HttpMethod method, Dictionary<string, string> formData, WWWForm form)
	{
		if (!IsLoggedIn) return new FBResult("", "Not logged in");
		JsonObject data = Load();
		JsonArray users = data["users"].AsArray();
		JsonNode me = users.FirstOrDefault(u => (string)u["id"] == UserId);
		if (method == HttpMethod.GET && query.StartsWith("app/scores"))
		{
			var rows = users.Where(u => u["score"] != null).OrderByDescending(u => (long)u["score"])
				.Select(u => (JsonNode)new JsonObject { ["score"] = (long)u["score"], ["user"] = new JsonObject { ["id"] = (string)u["id"], ["name"] = (string)u["name"] } });
			return new FBResult(new JsonObject { ["data"] = new JsonArray(rows.ToArray()) }.ToJsonString());
		}
		// Any picture request answers a blank 128 by 128 texture, not the user's image.
		if (method == HttpMethod.GET && query.Contains("/picture"))
			return new FBResult("", null, new Texture2D(128, 128));
		if (method == HttpMethod.GET && query.StartsWith("me"))
			return new FBResult(new JsonObject { ["id"] = UserId, ["first_name"] = UserName.Split(' ')[0], ["name"] = UserName }.ToJsonString());
		if (method == HttpMethod.POST && query == "me/scores" && formData != null && long.TryParse(formData["score"], out long score))
		{
			if (me == null) users.Add(me = new JsonObject { ["id"] = UserId, ["name"] = UserName });
			me["score"] = score;
			Save(data);
			return new FBResult("{\"success\":true}");
		}
		if (method == HttpMethod.POST && query == "me/photos" && form != null)
		{
			var upload = new JsonObject { ["user"] = UserId };
			foreach (var f in form.fields) upload[f.Key] = f.Value;
			foreach (var f in form.files) upload[f.Key + "_bytes"] = f.Value.Length;
			data["uploads"].AsArray().Add(upload);
			Save(data);
			return new FBResult(new JsonObject { ["id"] = "photo" + data["uploads"].AsArray().Count }.ToJsonString());
		}
		return new FBResult("", "Unsupported request: " + method + " " + query);
	}
}
