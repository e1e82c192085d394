// Stands in for more of UnityEngine: Sprite.Create, Ping (answers at once; no packets are sent),
// WWW.bytesDownloaded and the Type forms of FindObjectOfType.
using System;
using System.Linq;

namespace UnityEngine
{
	public partial class Sprite
	{
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture?.name, texture = texture }; }
	}

	public sealed partial class Ping
	{
		public Ping(string address) { ip = address; }
		public string ip { get; private set; }
		public bool isDone { get { return true; } }
		public int time { get { return -1; } }
		public void DestroyPing() { }
	}

	public partial class WWW
	{
		public int bytesDownloaded { get { return bytes.Length; } }
	}

	public partial class Object
	{
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			return EngineStandIn.Player.Live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).Cast<Object>().ToArray();
		}
	}
}
