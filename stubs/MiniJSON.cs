// A real replacement for the social SDK's MiniJSON: Json.Deserialize turns JSON text into
// Dictionary<string,object>, List<object>, string, long, double, bool or null, over System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try
			{
				using (var doc = JsonDocument.Parse(json)) return Convert(doc.RootElement);
			}
			catch (JsonException) { return null; }
		}

		static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var map = new Dictionary<string, object>();
					foreach (var p in e.EnumerateObject()) map[p.Name] = Convert(p.Value);
					return map;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (var item in e.EnumerateArray()) list.Add(Convert(item));
					return list;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}
