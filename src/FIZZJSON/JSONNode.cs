/*
 * Holds a JSON value as a tree of nodes. Parse reads text with System.Text.Json's JsonDocument,
 * and From turns each element into a JSONClass, JSONArray or JSONData. ToString gives JSON text
 * back through Write, which each subclass overrides and which recurses through the children. The
 * base node answers lookups with null, empty or zero, so a lookup of the wrong kind gives that
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace FIZZJSON
{
	/// <summary>
	/// A JSON value of the chat library: an object (JSONClass), an array (JSONArray) or a single
	/// value (JSONData). A string converts to and from a node, so a node can be read as its text.
	/// </summary>
	public class JSONNode
	{
		/// <summary>
		/// JSONClass overrides only the key indexer and JSONArray only the index one, so an index
		/// on an object or a key on an array gives null, and a set on it is dropped.
		/// </summary>
		public virtual JSONNode this[string key] { get { return null; } set { } }
		public virtual JSONNode this[int index] { get { return null; } set { } }
		public virtual string Value { get { return string.Empty; } set { } }
		public virtual int Count { get { return 0; } }
		public virtual IEnumerable<JSONNode> Childs { get { yield break; } }

		public virtual void Add(string key, JSONNode item) { }
		public void Add(JSONNode item) { Add(null, item); }

		/// <summary>
		/// Uses the invariant culture and integer style, so "12" gives 12 while "1.5" or "abc"
		/// fails the parse and gives 0.
		/// </summary>
		public int AsInt { get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; } }
		public long AsLong { get { long v; return long.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; } }
		/// <summary>
		/// bool.TryParse takes "true" or "false" in any case; other text falls back to AsInt, so
		/// "1" gives true and "0" or "abc" gives false.
		/// </summary>
		public bool AsBool { get { bool v; return bool.TryParse(Value, out v) ? v : AsInt != 0; } }
		public JSONClass AsObject { get { return this as JSONClass; } }
		public JSONArray AsArray { get { return this as JSONArray; } }

		public static implicit operator JSONNode(string s) { return s == null ? null : new JSONData(s); }
		/// <summary>
		/// Gives Value, and JSONClass and JSONArray leave Value at the base's empty string;
		/// ToString gives their JSON text.
		/// </summary>
		public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }

		internal virtual void Write(StringBuilder sb) { sb.Append("null"); }

		public override string ToString()
		{
			var sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		/// <summary>The node of a JSON text; throws on text that is not JSON.</summary>
		public static JSONNode Parse(string json)
		{
			// The using block disposes the document only after From has built the whole tree out
			// of strings copied from it.
			using (JsonDocument doc = JsonDocument.Parse(json))
				return From(doc.RootElement);
		}

		static JSONNode From(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var c = new JSONClass();
					// A name repeated in the object goes through Add, which replaces, so the last
					// value wins at the first one's position.
					foreach (JsonProperty p in e.EnumerateObject()) c.Add(p.Name, From(p.Value));
					return c;
				case JsonValueKind.Array:
					var a = new JSONArray();
					foreach (JsonElement item in e.EnumerateArray()) a.Add(From(item));
					return a;
				case JsonValueKind.String: return new JSONData(e.GetString());
				// The number's raw text is kept, so 1.50 is stored as "1.50" and written back
				// unchanged.
				case JsonValueKind.Number: return new JSONData(e.GetRawText(), JSONData.Kind.Number);
				case JsonValueKind.True: return new JSONData(true);
				case JsonValueKind.False: return new JSONData(false);
				default: return new JSONData(null, JSONData.Kind.Null);
			}
		}
	}

	/// <summary>A JSON object; its keys keep the order they were added in, and adding a key again replaces its value.</summary>
	public class JSONClass : JSONNode
	{
		/// <summary>
		/// A list of pairs keeps keys in the order they were added; each lookup scans it from the
		/// start.
		/// </summary>
		readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

		public override JSONNode this[string key]
		{
			get { int i = IndexOf(key); return i < 0 ? null : items[i].Value; }
			set { Add(key, value); }
		}

		public override int Count { get { return items.Count; } }
		public override IEnumerable<JSONNode> Childs { get { return items.Select(i => i.Value); } }
		public IEnumerable<string> Keys { get { return items.Select(i => i.Key); } }

		int IndexOf(string key) { return items.FindIndex(i => i.Key == key); }

		public bool HasKey(string key) { return IndexOf(key) >= 0; }

		public override void Add(string key, JSONNode item)
		{
			// Add(item) passes a null key, so an item added to an object without a key gets a new
			// GUID as its name.
			if (key == null) key = Guid.NewGuid().ToString();
			var pair = new KeyValuePair<string, JSONNode>(key, item);
			int i = IndexOf(key);
			// A key already present keeps its position and gets the new value.
			if (i >= 0) items[i] = pair; else items.Add(pair);
		}

		public JSONNode Remove(string key)
		{
			int i = IndexOf(key);
			if (i < 0) return null;
			JSONNode old = items[i].Value;
			items.RemoveAt(i);
			return old;
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('{');
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0) sb.Append(',');
				// JsonSerializer quotes and escapes the key.
				sb.Append(JsonSerializer.Serialize(items[i].Key)).Append(':');
				if (items[i].Value == null) sb.Append("null"); else items[i].Value.Write(sb);
			}
			sb.Append('}');
		}
	}

	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> items = new List<JSONNode>();

		public override JSONNode this[int index]
		{
			get { return index < 0 || index >= items.Count ? null : items[index]; }
			// An index out of range appends instead of throwing, so arr[-1] = x or arr[Count] = x
			// adds x at the end.
			set { if (index < 0 || index >= items.Count) items.Add(value); else items[index] = value; }
		}

		public override int Count { get { return items.Count; } }
		public override IEnumerable<JSONNode> Childs { get { return items; } }

		public override void Add(string key, JSONNode item) { items.Add(item); }

		internal override void Write(StringBuilder sb)
		{
			sb.Append('[');
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0) sb.Append(',');
				if (items[i] == null) sb.Append("null"); else items[i].Write(sb);
			}
			sb.Append(']');
		}
	}

	/// <summary>A single value: text, a number, true/false or null.</summary>
	public class JSONData : JSONNode
	{
		/// <summary>
		/// Write quotes only String; Number, Bool and Null text is written as it is.
		/// </summary>
		internal enum Kind { String, Number, Bool, Null }

		string value;
		readonly Kind kind;

		public JSONData(string v) { value = v; kind = v == null ? Kind.Null : Kind.String; }
		public JSONData(int v) { value = v.ToString(CultureInfo.InvariantCulture); kind = Kind.Number; }
		public JSONData(long v) { value = v.ToString(CultureInfo.InvariantCulture); kind = Kind.Number; }
		public JSONData(float v) { value = v.ToString("R", CultureInfo.InvariantCulture); kind = Kind.Number; }
		public JSONData(double v) { value = v.ToString("R", CultureInfo.InvariantCulture); kind = Kind.Number; }
		public JSONData(bool v) { value = v ? "true" : "false"; kind = Kind.Bool; }
		internal JSONData(string v, Kind k) { value = v; kind = k; }

		/// <summary>
		/// The setter changes the text and keeps the kind set at construction.
		/// </summary>
		public override string Value { get { return value ?? string.Empty; } set { this.value = value; } }

		internal override void Write(StringBuilder sb)
		{
			// A String whose text is null serializes as null.
			if (kind == Kind.String) sb.Append(JsonSerializer.Serialize(value));
			else sb.Append(value ?? "null");
		}
	}
}
