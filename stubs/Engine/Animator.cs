// Stands in for UnityEngine.Animator: nothing is animated; the animator holds the integer
// (and bool) parameters the game sets, by their hashed names.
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
		public void SetInteger(string name, int value) { integers[StringToHash(name)] = value; }
		public void SetBool(string name, bool value) { integers[StringToHash(name)] = value ? 1 : 0; }
	}
}
