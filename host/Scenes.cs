// The host's scene and prefab tables: what Unity's scene and prefab files would hold, in the
// plainest form: each scene's root objects, their tags, the game's components on them (by type
// name, as a scene file names its scripts) and the few arrays the code indexes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
	public class SceneObject
	{
		public string Name, Tag, Parent;
		public string[] Components;
		public bool Active = true;

		public SceneObject(string name, params string[] components) { Name = name; Components = components; }
	}

	public static class Scenes
	{
		/// <summary>Scene name: its objects, parents before children.</summary>
		public static readonly Dictionary<string, SceneObject[]> Table = new Dictionary<string, SceneObject[]>
		{
			{ "Loading", new[] {
				new SceneObject("LoadingCanvas", "LoadingSceneManager"),
			} },
			{ "LeaderSelection", new[] {
				new SceneObject("LeaderSelection", "LeaderSelectionSceneManager"),
			} },
		};

		/// <summary>Prefab name (its Resources path): its objects, the first one the root.</summary>
		public static readonly Dictionary<string, SceneObject[]> Prefabs = new Dictionary<string, SceneObject[]>
		{
			{ "Prefabs/AlertPopup", new[] { new SceneObject("AlertPopup", "AlertPopup") } },
			{ "Prefabs/LoginPopup", new[] { new SceneObject("LoginPopup", "LoginPopup") } },
		};

		static Type Find(string typeName)
		{
			return Type.GetType(typeName + ", Game") ?? Type.GetType(typeName + ", Engine");
		}

		static GameObject Make(SceneObject[] objects)
		{
			var made = new Dictionary<string, GameObject>();
			GameObject root = null;
			foreach (SceneObject o in objects)
			{
				var go = new GameObject(o.Name);
				if (o.Tag != null) go.tag = o.Tag;
				if (o.Parent != null) go.transform.SetParent(made[o.Parent].transform, false);
				foreach (string typeName in o.Components)
				{
					Type type = Find(typeName);
					if (type == null) EngineStandIn.Player.Output("[host] no component " + typeName + " in this build");
					else go.AddComponent(type);
				}
				go.SetActive(o.Active);
				made[o.Name] = go;
				root = root ?? go;
			}
			return root;
		}

		public static bool BuildScene(string name)
		{
			if (!Table.TryGetValue(name, out SceneObject[] objects)) return false;
			Make(objects);
			return true;
		}

		public static GameObject BuildPrefab(string path)
		{
			return Prefabs.TryGetValue(path, out SceneObject[] objects) ? Make(objects) : null;
		}
	}
}
