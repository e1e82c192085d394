using System;
using System.Collections.Generic;
using FIZZJSON;
using PELRERO.Constants;
using PELRERO.FIZZEnum;

namespace PELRERO.Utils
{
	/// <summary>Helpers of the chat library: the service's address, JSON reading, time stamps.</summary>
	public static class FIZZUtil
	{
		/// <summary>Every environment is served by the one chat service address.</summary>
		public static string GetServerURL(PELREROEnvironment environment)
		{
			return FIZZConstants.SERVER_STRING;
		}

		public static string GetJsonFromDictionary(Dictionary<string, string> dictionary)
		{
			JSONClass json = new JSONClass();
			if (dictionary != null)
				foreach (KeyValuePair<string, string> pair in dictionary)
					json.Add(pair.Key, pair.Value);
			return json.ToString();
		}

		/// <summary>The object of a JSON text; null when the text is not a JSON object.</summary>
		public static JSONClass GetJsonClass(string json)
		{
			try
			{
				return JSONNode.Parse(json) as JSONClass;
			}
			catch (Exception e)
			{
				FIZZLogger.E(e);
				return null;
			}
		}

		/// <summary>Reads a key as a string, int, long, bool, JSONClass or JSONArray; a missing key gives the type's default.</summary>
		public static bool ParseKey<T>(JSONClass dict, string key, out T value, string className)
		{
			value = default(T);
			JSONNode node = dict == null ? null : dict[key];
			if (node == null)
				return false;
			object result = null;
			if (typeof(T) == typeof(string)) result = node is JSONData ? node.Value : node.ToString();
			else if (typeof(T) == typeof(int)) result = node.AsInt;
			else if (typeof(T) == typeof(long)) result = node.AsLong;
			else if (typeof(T) == typeof(bool)) result = node.AsBool;
			else if (node is T) result = node;
			if (result is T)
			{
				value = (T)result;
				return true;
			}
			FIZZLogger.D(className + ": key " + key + " is not a " + typeof(T).Name);
			return false;
		}

		/// <summary>Reads an enum kept as its number.</summary>
		public static bool ParseCustomTypeKey<T>(JSONClass dict, string key, out T value, string className) where T : struct
		{
			value = default(T);
			int number;
			if (!ParseKey<int>(dict, key, out number, className))
				return false;
			value = (T)Enum.ToObject(typeof(T), number);
			return true;
		}

		/// <summary>Milliseconds since 1970, as text.</summary>
		public static string getCurrentTimestamp()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
		}
	}
}
