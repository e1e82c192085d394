// The host: does Unity's part for the game's scripts. It joins the scene and prefab tables to the
// engine stand-in, starts the game at "Loading", runs the frame loop and reads typed commands:
// wait SECONDS, tree, click OBJECT, send OBJECT METHOD [ARG], type OBJECT TEXT, key NAME, scene, quit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EngineStandIn;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static class Game
	{
		public static GameServer.Server Server;
		/// <summary>The chat service's stand-in, started in-process with a server whose chat is on.</summary>
		public static ChatServer.ChatService Chat;

		/// <summary>Starts the server stand-in in-process on the simulated clock, from empty PlayerPrefs
		/// (unless GAME_SERVER_URL names a running one), points the game's server URL at it, joins the
		/// tables to the engine stand-in and loads the first scene.</summary>
		public static void Start(GameServer.Options options)
		{
			string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (url == null)
			{
				// A server started here is new and knows no session of an earlier run: start from empty prefs.
				PlayerPrefs.DeleteAll();
				PlayerPrefs.Save();
				options.ReceiptSigner = UnityEngine.Purchasing.StandInBilling.Sign;
				Server = GameServer.Server.Start(0, () => 1700000000.0 + Player.Time, options);
				Server.RequestLogged += line => Player.Output("[server] " + line);
				url = Server.BaseUrl;
				if (Equals(options.Config["is_chat_enabled"], true))
				{
					Chat = ChatServer.ChatService.Start(0);
					Chat.RequestLogged += line => Player.Output("[chat] " + line);
					options.ChatUrl = Chat.BaseUrl;
					WWW.UrlMap = ChatServer.ChatService.ClientUrl + "=" + Chat.BaseUrl.TrimEnd('/') + ";" + WWW.UrlMap;
				}
			}
			WWW.UrlMap = M3Constants.SERVER_BASE_URL + "=" + url + ";" + WWW.UrlMap;
			Player.SceneBuilder = Scenes.BuildScene;
			Player.PrefabBuilder = Scenes.BuildPrefab;
			Player.LoadSceneNow("Loading");
		}

		public static void Stop()
		{
			if (Server != null) Server.Stop();
			Server = null;
			if (Chat != null) Chat.Stop();
			Chat = null;
		}

		/// <summary>NAME#N is the Nth active object of that name in tree order; NAME the first, else a hidden one.</summary>
		public static GameObject Find(string name)
		{
			int hash = name.LastIndexOf('#');
			int nth = hash > 0 && int.TryParse(name.Substring(hash + 1), out int n) && n > 0 ? n : 0;
			if (nth > 0) name = name.Substring(0, hash);
			return Shown().Select(s => s.go).Where(g => g.name == name).Skip(Math.Max(nth, 1) - 1).FirstOrDefault()
				?? (nth == 0 ? Player.Live.FirstOrDefault(g => g.name == name) : null);
		}

		/// <summary>The active objects in tree order, each with its depth under its root.</summary>
		static IEnumerable<(GameObject go, int depth)> Shown()
		{
			return Player.Live.Where(g => g.transform.parent == null && g.activeInHierarchy).SelectMany(g => Shown(g, 0));
		}

		static IEnumerable<(GameObject go, int depth)> Shown(GameObject go, int depth)
		{
			return new[] { (go, depth) }.Concat(go.transform.Cast<Transform>().Where(c => c.gameObject.activeSelf).SelectMany(c => Shown(c.gameObject, depth + 1)));
		}

		/// <summary>Active objects, indented under their parents, with their texts.</summary>
		public static List<string> Tree()
		{
			return Shown().Select(s => Line(s.go, s.depth)).ToList();
		}

		static string Line(GameObject go, int depth)
		{
			string line = new string(' ', depth * 2) + go.name;
			Text text = go.GetComponent<Text>();
			if (text != null && text.text.Length > 0) line += " \"" + text.text.Replace("\n", "\\n") + "\"";
			InputField input = go.GetComponent<InputField>();
			if (input != null) line += " [" + input.text + "]";
			Image image = go.GetComponent<Image>();
			if (image != null && image.enabled && image.sprite != null) line += " <" + image.sprite.name + ">";
			if (go.GetComponent<BattleFieldCell>() != null && go.transform.localScale != Vector3.one) line += " scale " + go.transform.localScale.x.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			return line;
		}

		/// <summary>Runs one typed command; returns false on quit.</summary>
		public static bool Command(string line)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return true;
			GameObject target = words.Length > 1 ? Find(words[1]) : null;
			if (words.Length > 1 && target == null && words[0] != "wait" && words[0] != "key")
			{
				Console.WriteLine("no object " + words[1]);
				return true;
			}
			switch (words[0])
			{
				case "quit": return false;
				case "scene": Console.WriteLine(Player.ActiveScene); return true;
				case "tree": Tree().ForEach(Console.WriteLine); return true;
				case "wait":
					if (!float.TryParse(words.ElementAtOrDefault(1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds))
						return Bad(words.ElementAtOrDefault(1), "wait");
					Player.Run(seconds);
					return true;
				case "click": target.GetComponent<Button>().onClick.Invoke(); break;
				case "type":
					InputField field = target.GetComponent<InputField>();
					field.text = words.Length > 2 ? words[2] : string.Empty;
					field.onEndEdit.Invoke(field.text);
					break;
				case "key":
					if (!Enum.TryParse(words.ElementAtOrDefault(1), true, out KeyCode key)) return Bad(words.ElementAtOrDefault(1), "key");
					Input.Press(key);
					break;
				case "send":
					string[] rest = (words.ElementAtOrDefault(2) ?? string.Empty).Split(new[] { ' ' }, 2);
					Send(target, rest[0], rest.Length > 1 ? rest[1] : null);
					break;
				default: Console.WriteLine("commands: wait SECONDS, tree, click OBJECT, send OBJECT METHOD [ARG], type OBJECT TEXT, key NAME, scene, quit"); return true;
			}
			Player.Frame();
			return true;
		}

		/// <summary>Says the argument is bad, as "no method" does; the host goes on.</summary>
		static bool Bad(string arg, string what)
		{
			Console.WriteLine("bad argument " + (arg ?? "(none)") + " for " + what);
			return true;
		}

		/// <summary>What an inspector-bound handler does: calls the method on the object's components.</summary>
		public static void Send(GameObject target, string method, string arg)
		{
			foreach (Component c in target.GetComponents<Component>())
			{
				MethodInfo m = Player.FindMethod(c.GetType(), method);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				object value = null;
				if (ps.Length == 1)
				{
					Type t = ps[0].ParameterType;
					try
					{
						if (t.IsEnum) value = Enum.Parse(t, arg, true);
						else if (t == typeof(string) || t.IsPrimitive) value = Convert.ChangeType(arg, t, System.Globalization.CultureInfo.InvariantCulture);
					}
					catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException || e is OverflowException)
					{
						Bad(arg, method + " on " + target.name);
						return;
					}
				}
				Player.CallMessage(c, method, value);
				return;
			}
			Console.WriteLine("no method " + method + " on " + target.name);
		}
	}

	public static class Program
	{
		/// <summary>Options: --maintenance, --force-update, --pre-maintenance (the server stand-in's gates),
		/// --chat (chat on, with the chat service's stand-in).</summary>
		public static void Main(string[] args)
		{
			var options = new GameServer.Options
			{
				Maintenance = args.Contains("--maintenance"),
				ForceUpdate = args.Contains("--force-update"),
				PreMaintenance = args.Contains("--pre-maintenance"),
			};
			if (args.Contains("--chat")) options.Config["is_chat_enabled"] = true;
			Game.Start(options);
			Player.Frame();
			List<string> before = Game.Tree();
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				bool tree = line.Trim() == "tree";
				if (!Game.Command(line)) break;
				List<string> after = Game.Tree();
				if (!tree)
				{
					foreach (string gone in Minus(before, after)) Console.WriteLine("- " + gone.Trim());
					foreach (string added in Minus(after, before)) Console.WriteLine("+ " + added.Trim());
				}
				before = after;
			}
			Game.Stop();
		}

		/// <summary>The lines of a not in b, each as often as a has it more (a second row of the same name counts).</summary>
		static List<string> Minus(List<string> a, List<string> b)
		{
			var rest = b.ToList();
			return a.Where(line => !rest.Remove(line)).ToList();
		}
	}
}
