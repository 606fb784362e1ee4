// Stand-in for the Facebook SDK (FB, Facebook.MiniJSON): a sign-in and sharing service, not rebuilt.
// Init, the logged-in state and login; a post answers with a JSON result (the new post's id, or an
// error when no one is logged in). Json reads such results by handing on to System.Text.Json.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public class FBResult
{
	public string Text;
	public string Error;
}

public static class FB
{
	private static bool initialized;
	private static bool loggedIn;
	private static int posts;

	public static bool IsLoggedIn
	{
		get { return loggedIn; }
	}

	public static void Init (Action onInitComplete)
	{
		initialized = true;
		onInitComplete();
	}

	public static void Login (string scope, Action<FBResult> callback)
	{
		FBResult result = new FBResult();
		if (initialized)
		{
			loggedIn = true;
			result.Text = "{\"access_token\":\"local-" + scope + "\"}";
		}
		else
		{
			result.Error = "FB.Init has not been called";
		}
		callback(result);
	}

	public static void Logout ()
	{
		loggedIn = false;
	}

	public static void Feed (string message, Action<FBResult> callback)
	{
		FBResult result = new FBResult();
		if (loggedIn)
		{
			posts++;
			result.Text = JsonSerializer.Serialize(new Dictionary<string, object> { { "id", "me_" + posts }, { "message", message } });
			Debug.Log("Facebook posted " + message);
		}
		else
		{
			result.Text = "{\"error\":{\"message\":\"An active access token must be used\"}}";
			result.Error = "not logged in";
		}
		callback(result);
	}
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
		/// <summary>
		/// Objects as Dictionary&lt;string, object&gt;, arrays as List&lt;object&gt;, numbers as long
		/// or double; null for text that is not JSON.
		/// </summary>
		public static object Deserialize (string json)
		{
			try
			{
				using (JsonDocument document = JsonDocument.Parse(json))
				{
					return Read(document.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		private static object Read (JsonElement element)
		{
			switch (element.ValueKind)
			{
			case JsonValueKind.Object:
				Dictionary<string, object> table = new Dictionary<string, object>();
				foreach (JsonProperty property in element.EnumerateObject())
				{
					table[property.Name] = Read(property.Value);
				}
				return table;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach (JsonElement item in element.EnumerateArray())
				{
					list.Add(Read(item));
				}
				return list;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				long whole;
				return element.TryGetInt64(out whole) ? (object)whole : element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
