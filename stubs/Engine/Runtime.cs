// Stands in for Unity's runtime services: Time (simulated), Debug, Application, PlayerPrefs (a JSON
// file named by UNITY_PREFS), Resources (the host's prefab table, src/Resources text files, blank
// placeholders), the yield instructions and SceneManager over the host's scene table.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using EngineStandIn;

namespace UnityEngine
{
	public static partial class Time
	{
		public static float time { get { return Player.Time; } }
		public static float unscaledTime { get { return Player.Time; } }
		public static float realtimeSinceStartup { get { return Player.RealTime; } }
		public static float timeSinceLevelLoad { get { return Player.Time; } }
		public static float deltaTime { get { return Player.FrameStep * timeScale; } }
		public static float unscaledDeltaTime { get { return Player.FrameStep; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get { return Player.FrameCount; } }
	}

	public static partial class Debug
	{
		public static void Log(object message) { Player.Output("[log] " + message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Player.Output("[warning] " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogError(object message) { Player.Output("[error] " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void LogException(Exception e) { Player.Output("[exception] " + e); }
		public static void Assert(bool condition) { if (!condition) LogError("Assertion failed"); }
		public static void Assert(bool condition, object message) { if (!condition) LogError(message); }
		/// <summary>
		/// Always true in this stub, whereas Unity reports true only in the editor and in
		/// development builds.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { English, Unknown }

	public static partial class Application
	{
		/// <summary>The platform the game believes it runs on (the stand-in plays an Android build).</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static int targetFrameRate { get; set; }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
		public static bool isPlaying { get { return true; } }
		public static string version { get; set; } = "0.62";
		public static string identifier { get; set; } = "com.game.match3";
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("UNITY_DATA") ?? Path.Combine(Path.GetTempPath(), "game-data");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		/// <summary>
		/// This path, dataPath and streamingAssetsPath are all the persistent data folder here,
		/// while Unity gives each its own location.
		/// </summary>
		public static string temporaryCachePath { get { return persistentDataPath; } }
		public static string dataPath { get { return persistentDataPath; } }
		public static string streamingAssetsPath { get { return persistentDataPath; } }
		public static void OpenURL(string url) { Player.Output("[open url] " + url); }
		public static void Quit() { Player.Output("[quit]"); }
	}

	public static partial class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static string loadedFrom;

		/// <summary>The file the prefs live in: UNITY_PREFS, else prefs.json in the data folder.</summary>
		public static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("UNITY_PREFS") ?? Path.Combine(Application.persistentDataPath, "prefs.json"); }
		}

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = File.Exists(loadedFrom) && new FileInfo(loadedFrom).Length > 0
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedFrom))
						: new Dictionary<string, JsonElement>();
				}
				return values;
			}
		}

		static void Set(string key, object value) { Values[key] = JsonSerializer.SerializeToElement(value); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? (int)v.GetDouble() : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? (float)v.GetDouble() : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue)
		{
			return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save()
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
			Directory.CreateDirectory(dir);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
	}

	public partial class TextAsset : Object
	{
		public string text { get; internal set; } = string.Empty;
		public byte[] bytes { get; internal set; } = new byte[0];
	}

	public partial class Sprite : Object { }
	public partial class Texture : Object { public int width { get; set; } public int height { get; set; } }
	public partial class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// Any non-null data counts as loaded and the texture keeps its size, unlike Unity, which
		/// decodes the image, resizes the texture to it and returns false for data it cannot read.
		/// </summary>
		public bool LoadImage(byte[] data) { return data != null; }
	}
	public partial class Material : Object { }
	public partial class Font : Object { }
	public partial class AudioClip : Object { }

	public static partial class Resources
	{
		/// <summary>Folder whose files stand for the game's Resources text assets: UNITY_RESOURCES, else
		/// the first src/Resources above the working or program folder.</summary>
		public static string Root = Environment.GetEnvironmentVariable("UNITY_RESOURCES") ?? FindRoot();

		static string FindRoot()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
					if (Directory.Exists(Path.Combine(dir.FullName, "src", "Resources")))
						return Path.Combine(dir.FullName, "src", "Resources");
			return Path.Combine("src", "Resources");
		}

		static string FindFile(string path)
		{
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? string.Empty);
			return Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
		}

		public static Object Load(string path) { return Load(path, typeof(GameObject)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			if (type == typeof(GameObject) || type == typeof(Object)) return Player.PrefabAsset(path);
			// A component type: the prefab's root component of that type (instantiating it builds the prefab).
			if (typeof(Component).IsAssignableFrom(type)) return Player.PrefabAsset(path).AddComponent(type);
			if (type == typeof(TextAsset))
			{
				string file = FindFile(path);
				if (file == null) return null;
				return new TextAsset { name = path, text = File.ReadAllText(file), bytes = File.ReadAllBytes(file) };
			}
			// Any other type gives a blank named object even when no such asset exists, whereas
			// Unity's Resources.Load returns null for a missing asset.
			var blank = (Object)Activator.CreateInstance(type, true);
			blank.name = path;
			return blank;
		}
		/// <summary>A sheet of assets (sprites cut from one image): src/Resources/&lt;path&gt;.txt names them,
		/// one a line; each is a blank placeholder of that name.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string file = FindFile(path);
			if (file == null) return new T[0];
			return File.ReadAllLines(file).Where(l => l.Trim().Length > 0).Select(l =>
			{
				var blank = (T)Activator.CreateInstance(typeof(T), true);
				blank.name = l.Trim();
				return blank;
			}).ToArray();
		}
		public static void UnloadUnusedAssets() { }
	}

	public partial class YieldInstruction { }
	public sealed partial class Coroutine : YieldInstruction { internal bool done; }
	public sealed partial class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed partial class WaitForEndOfFrame : YieldInstruction { }
	public sealed partial class WaitForFixedUpdate : YieldInstruction { }
	public abstract partial class CustomYieldInstruction : System.Collections.IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}
	public partial class WaitForSecondsRealtime : CustomYieldInstruction
	{
		public float waitTime { get; set; }
		float until = -1;
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public override bool keepWaiting
		{
			get { if (until < 0) until = Player.RealTime + waitTime; return Player.RealTime < until; }
		}
	}
	public sealed partial class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}
	public sealed partial class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}
	public partial class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Reports a fixed 0.9 until done, not the real load progress Unity gives.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0.9f; } }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public partial struct Scene
	{
		public string name { get; internal set; }
		/// <summary>
		/// Always true in this stub, whereas Unity reports false for a scene that is not loaded.
		/// </summary>
		public bool isLoaded { get { return true; } }
	}

	public static partial class SceneManager
	{
		/// <summary>Loads at the end of the frame: what is not DontDestroyOnLoad goes, and the host's
		/// scene table builds the new scene.</summary>
		public static void LoadScene(string sceneName) { Player.RequestScene(sceneName); }
		/// <summary>
		/// The mode is ignored, so Additive replaces the current scene here, whereas Unity keeps
		/// the loaded scenes and adds the new one.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode) { Player.RequestScene(sceneName); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			Player.RequestScene(sceneName);
			// Returned already done, and allowSceneActivation has no effect, although the scene
			// only loads at the end of the frame; in Unity isDone stays false until the load
			// finishes, and activation waits while allowSceneActivation is false.
			return new AsyncOperation { isDone = true };
		}
		public static Scene GetActiveScene() { return new Scene { name = Player.ActiveScene }; }
	}
}

namespace UnityEngine
{
	public enum KeyCode { None, Escape, Return, Space, Backspace }

	public static partial class Input
	{
		static KeyCode down;
		static int downFrame = -1;
		/// <summary>What a key press does: the key counts as down during the next frame.</summary>
		public static void Press(KeyCode key) { down = key; downFrame = Player.FrameCount + 1; }
		public static bool GetKeyDown(KeyCode key) { return key == down && Player.FrameCount == downFrame; }
	}
}
