using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine;

/// <summary>
/// Helpers for the social answers: picture addresses, the scores list, the profile, image downloads.
/// </summary>
public static class Util {

	/// <summary>
	/// The Graph query for a user's picture, sized when width or height is given.
	/// </summary>
	public static string GetPictureURL(string facebookID, int? width = null, int? height = null)
	{
		string url = "/" + facebookID + "/picture?redirect=false";
		if (width.HasValue)
			url += "&width=" + width.Value;
		if (height.HasValue)
			url += "&height=" + height.Value;
		return url;
	}

	/// <summary>
	/// The "data" array of a scores answer, or an empty list.
	/// </summary>
	public static List<object> DeserializeScores(string response)
	{
		var answer = Json.Deserialize(response) as Dictionary<string, object>;
		object data;
		if (answer != null && answer.TryGetValue("data", out data) && data is List<object>)
			return (List<object>)data;
		return new List<object>();
	}

	/// <summary>
	/// The text fields of a profile answer (id, first_name, ...).
	/// </summary>
	public static Dictionary<string, string> DeserializeJSONProfile(string response)
	{
		var profile = new Dictionary<string, string>();
		var answer = Json.Deserialize(response) as Dictionary<string, object>;
		if (answer != null)
			foreach (var field in answer)
				if (field.Value is string)
					profile[field.Key] = (string)field.Value;
		return profile;
	}

	/// <summary>
	/// The address of a user's large picture.
	/// </summary>
	public static string getImageUrl(string userId)
	{
		return "https://graph.facebook.com/" + userId + "/picture?type=large";
	}

	/// <summary>
	/// Loads url, reporting progress each frame, then hands the finished WWW to done.
	/// </summary>
	public static IEnumerator DownloadImage(string url, Action<float> progress, Action<WWW> done)
	{
		WWW www = new WWW(url);
		while (!www.isDone)
		{
			progress(www.progress);
			yield return null;
		}
		progress(1f);
		done(www);
		www.Dispose();
	}
}
