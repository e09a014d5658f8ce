// A real small replacement for the JSONObject library the game uses: parse, AddField, GetField,
// HasField, str, Count, this[int], Print and ToString, handing on to System.Text.Json. Whole numbers
// print without a decimal point.
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

public class JSONObject
{
	readonly JsonNode node;

	public JSONObject() { node = new JsonObject(); }
	public JSONObject(string json) { node = JsonNode.Parse(json); }
	JSONObject(JsonNode node) { this.node = node; }

	/// <summary>The value of a string, without quotes; null for anything else.</summary>
	public string str
	{
		get { return node is JsonValue v && v.TryGetValue(out string s) ? s : null; }
	}

	public int Count
	{
		get { return node is JsonObject o ? o.Count : node is JsonArray a ? a.Count : 0; }
	}

	public JSONObject this[int index]
	{
		get { return new JSONObject(node is JsonArray a ? a[index] : ((JsonObject)node).ElementAt(index).Value); }
	}

	public JSONObject this[string name] { get { return GetField(name); } }

	public bool HasField(string name) { return node is JsonObject o && o.ContainsKey(name); }

	public JSONObject GetField(string name)
	{
		return HasField(name) ? new JSONObject(node[name]) : null;
	}

	public void AddField(string name, string value) { node[name] = value; }
	public void AddField(string name, int value) { node[name] = value; }
	public void AddField(string name, long value) { node[name] = value; }
	public void AddField(string name, float value) { node[name] = value; }
	public void AddField(string name, bool value) { node[name] = value; }
	public void AddField(string name, JSONObject value) { node[name] = value.node?.DeepClone(); }

	public string Print(bool pretty = false)
	{
		return node == null ? "null" : node.ToJsonString(new JsonSerializerOptions { WriteIndented = pretty });
	}

	public override string ToString() { return Print(); }
}
