// Stands in for UnityEngine.Animator: nothing is animated; the animator holds the integer
// parameters the game sets, by their hashed names, and sends a clip's end event the host names.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Animator : Behaviour
	{
		readonly Dictionary<int, int> integers = new Dictionary<int, int>();

		/// <summary>A stable hash of a parameter name (FNV-1a).</summary>
		public static int StringToHash(string name)
		{
			unchecked
			{
				uint hash = 2166136261;
				foreach (char c in name) hash = (hash ^ c) * 16777619;
				return (int)hash;
			}
		}

		public void SetInteger(int id, int value) { integers[id] = value; }
	}
}

namespace UnityEngine
{
	/// <summary>The other parameters the game sets by name; held, not animated.</summary>
	public partial class Animator
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
		/// <summary>The event at the end of the clip a bool parameter plays when set true, as the clip
		/// holds it (the host's table sets these); sent when the parameter is set.</summary>
		public readonly Dictionary<string, System.Action> clipEndEvents = new Dictionary<string, System.Action>();

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
			if (value && clipEndEvents.TryGetValue(name, out System.Action clipEnd)) clipEnd();
		}
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
		public void Play(string stateName) { }
	}
}
