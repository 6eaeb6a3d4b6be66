/*
 * ParseJSON parses with System.Text.Json, then ToValue walks the tree depth first, copying each
 * element out before the document is disposed.
 */
using System.Collections;
using System.Text.Json;

/// <summary>
/// Parses JSON text: objects become Hashtables, arrays UnityScript.Lang.Arrays, numbers doubles.
/// Text that is not a JSON object gives null.
/// </summary>
public class JSON
{
	public static Hashtable ParseJSON(string text)
	{
		// Null is stopped here because Parse would throw an ArgumentNullException, which the catch
		// does not take.
		if (string.IsNullOrEmpty(text))
			return null;
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(text))
				return ToValue(doc.RootElement) as Hashtable;
		}
		catch (JsonException)
		{
			// Malformed text also gives null, so callers cannot tell it from a root that is not an
			// object.
			return null;
		}
	}

	private static object ToValue(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				Hashtable hash = new Hashtable();
				foreach (JsonProperty p in e.EnumerateObject())
					hash[p.Name] = ToValue(p.Value);
				return hash;
			case JsonValueKind.Array:
				UnityScript.Lang.Array array = new UnityScript.Lang.Array();
				foreach (JsonElement item in e.EnumerateArray())
					array.Add(ToValue(item));
				return array;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
		}
	}
}
