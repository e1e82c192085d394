using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

/// <summary>
/// JSON for the web API, over System.Text.Json. Objects read as Dictionary&lt;string, object&gt;,
/// arrays as object[], whole numbers as int (long when too big for int), other numbers as double.
/// </summary>
public class APIJson
{
	public static object Deserialize(string json)
	{
		if (string.IsNullOrEmpty(json))
			return null;

		try
		{
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				return read(document.RootElement);
			}
		}
		catch (JsonException e)
		{
			throw new FormatException(e.Message, e);
		}
	}

	public static string Serialize(object value)
	{
		return JsonSerializer.Serialize(value);
	}

	static object read(JsonElement element)
	{
		switch (element.ValueKind)
		{
			case JsonValueKind.Object:
				Dictionary<string, object> result = new Dictionary<string, object>();
				foreach (JsonProperty property in element.EnumerateObject())
					result[property.Name] = read(property.Value);
				return result;
			case JsonValueKind.Array:
				return element.EnumerateArray().Select(read).ToArray();
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				int whole;
				long big;
				if (element.TryGetInt32(out whole))
					return whole;
				if (element.TryGetInt64(out big))
					return big;
				return element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
		}
	}
}
