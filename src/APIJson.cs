using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

/// <summary>
/// Small JSON reader and writer for the web API. Objects read as Dictionary&lt;string, object&gt;,
/// arrays as object[], whole numbers as int (long when too big for int), other numbers as double.
/// </summary>
public class APIJson
{
	public static object Deserialize(string json)
	{
		if (string.IsNullOrEmpty(json))
			return null;

		int index = 0;
		object value = readValue(json, ref index);
		skipWhiteSpace(json, ref index);
		if (index != json.Length)
			throw new FormatException("Unexpected text after JSON value at " + index);
		return value;
	}

	public static string Serialize(object value)
	{
		StringBuilder builder = new StringBuilder();
		writeValue(builder, value);
		return builder.ToString();
	}

	#region Reading
	static void skipWhiteSpace(string json, ref int index)
	{
		while (index < json.Length && char.IsWhiteSpace(json[index]))
			index++;
	}

	static object readValue(string json, ref int index)
	{
		skipWhiteSpace(json, ref index);
		if (index >= json.Length)
			throw new FormatException("Unexpected end of JSON");

		char c = json[index];
		switch (c)
		{
		case '{':
			return readObject(json, ref index);
		case '[':
			return readArray(json, ref index);
		case '"':
			return readString(json, ref index);
		case 't':
			readWord(json, ref index, "true");
			return true;
		case 'f':
			readWord(json, ref index, "false");
			return false;
		case 'n':
			readWord(json, ref index, "null");
			return null;
		default:
			return readNumber(json, ref index);
		}
	}

	static void readWord(string json, ref int index, string word)
	{
		if (string.CompareOrdinal(json, index, word, 0, word.Length) != 0)
			throw new FormatException("Unexpected JSON text at " + index);
		index += word.Length;
	}

	static Dictionary<string, object> readObject(string json, ref int index)
	{
		Dictionary<string, object> result = new Dictionary<string, object>();
		index++;
		skipWhiteSpace(json, ref index);
		if (index < json.Length && json[index] == '}')
		{
			index++;
			return result;
		}

		while (true)
		{
			skipWhiteSpace(json, ref index);
			if (index >= json.Length || json[index] != '"')
				throw new FormatException("Expected a key at " + index);
			string key = readString(json, ref index);
			skipWhiteSpace(json, ref index);
			if (index >= json.Length || json[index] != ':')
				throw new FormatException("Expected ':' at " + index);
			index++;
			result[key] = readValue(json, ref index);
			skipWhiteSpace(json, ref index);
			if (index >= json.Length)
				throw new FormatException("Unexpected end of JSON");
			if (json[index] == ',')
			{
				index++;
				continue;
			}
			if (json[index] == '}')
			{
				index++;
				return result;
			}
			throw new FormatException("Expected ',' or '}' at " + index);
		}
	}

	static object[] readArray(string json, ref int index)
	{
		List<object> result = new List<object>();
		index++;
		skipWhiteSpace(json, ref index);
		if (index < json.Length && json[index] == ']')
		{
			index++;
			return result.ToArray();
		}

		while (true)
		{
			result.Add(readValue(json, ref index));
			skipWhiteSpace(json, ref index);
			if (index >= json.Length)
				throw new FormatException("Unexpected end of JSON");
			if (json[index] == ',')
			{
				index++;
				continue;
			}
			if (json[index] == ']')
			{
				index++;
				return result.ToArray();
			}
			throw new FormatException("Expected ',' or ']' at " + index);
		}
	}

	static string readString(string json, ref int index)
	{
		StringBuilder builder = new StringBuilder();
		index++;
		while (index < json.Length)
		{
			char c = json[index++];
			if (c == '"')
				return builder.ToString();
			if (c != '\\')
			{
				builder.Append(c);
				continue;
			}
			if (index >= json.Length)
				break;
			char escaped = json[index++];
			switch (escaped)
			{
			case 'b': builder.Append('\b'); break;
			case 'f': builder.Append('\f'); break;
			case 'n': builder.Append('\n'); break;
			case 'r': builder.Append('\r'); break;
			case 't': builder.Append('\t'); break;
			case 'u':
				builder.Append((char)Convert.ToInt32(json.Substring(index, 4), 16));
				index += 4;
				break;
			default: builder.Append(escaped); break;
			}
		}
		throw new FormatException("Unterminated JSON string");
	}

	static object readNumber(string json, ref int index)
	{
		int start = index;
		while (index < json.Length && "+-0123456789.eE".IndexOf(json[index]) >= 0)
			index++;
		string text = json.Substring(start, index - start);
		if (text.Length == 0)
			throw new FormatException("Unexpected JSON text at " + start);

		long whole;
		if (long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out whole))
		{
			if (whole >= int.MinValue && whole <= int.MaxValue)
				return (int)whole;
			return whole;
		}
		return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	#endregion

	#region Writing
	static void writeValue(StringBuilder builder, object value)
	{
		if (value == null)
		{
			builder.Append("null");
		}
		else if (value is string)
		{
			writeString(builder, (string)value);
		}
		else if (value is bool)
		{
			builder.Append((bool)value ? "true" : "false");
		}
		else if (value is IDictionary)
		{
			IDictionary dict = (IDictionary)value;
			builder.Append('{');
			bool first = true;
			foreach (DictionaryEntry entry in dict)
			{
				if (!first)
					builder.Append(',');
				first = false;
				writeString(builder, Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
				builder.Append(':');
				writeValue(builder, entry.Value);
			}
			builder.Append('}');
		}
		else if (value is IEnumerable)
		{
			builder.Append('[');
			bool first = true;
			foreach (object item in (IEnumerable)value)
			{
				if (!first)
					builder.Append(',');
				first = false;
				writeValue(builder, item);
			}
			builder.Append(']');
		}
		else if (value is float || value is double || value is decimal)
		{
			builder.Append(Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture));
		}
		else if (value is Enum)
		{
			builder.Append(Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
		}
		else if (value is IConvertible)
		{
			builder.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
		}
		else
		{
			writeString(builder, value.ToString());
		}
	}

	static void writeString(StringBuilder builder, string text)
	{
		builder.Append('"');
		foreach (char c in text)
		{
			switch (c)
			{
			case '"': builder.Append("\\\""); break;
			case '\\': builder.Append("\\\\"); break;
			case '\n': builder.Append("\\n"); break;
			case '\r': builder.Append("\\r"); break;
			case '\t': builder.Append("\\t"); break;
			case '\b': builder.Append("\\b"); break;
			case '\f': builder.Append("\\f"); break;
			default:
				if (c < ' ')
					builder.Append("\\u").Append(((int)c).ToString("x4"));
				else
					builder.Append(c);
				break;
			}
		}
		builder.Append('"');
	}
	#endregion
}
