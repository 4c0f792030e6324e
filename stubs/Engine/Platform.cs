// Stand-in for Unity's platform services: Debug, Time, Input, Screen, Application, SystemInfo, PlayerPrefs, JsonUtility, Resources, attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message); Console.Out.Flush(); }
		public static void LogError(object message) { Console.Error.WriteLine(message); Console.Error.Flush(); }
		public static void LogException(Exception e) { LogError(e); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = Engine.FrameTime;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode
	{
		Backspace = 8, Escape = 27, Plus = 43, Minus = 45, Delete = 127, KeypadMinus = 269, KeypadPlus = 270
	}

	public static class Input
	{
		// Set by the host's commands; the per-frame flags last one frame.
		internal static bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int b) { return down[b]; }
		public static bool GetMouseButtonUp(int b) { return up[b]; }
		public static bool GetKeyDown(KeyCode k) { return keysDown.Contains(k); }
		internal static void EndFrame() { down = new bool[3]; up = new bool[3]; keysDown.Clear(); }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1080;
		public static int height { get; private set; } = 1920;
		public static Rect safeArea { get { return new Rect(0, 0, width, height); } }
		public static void SetResolution(int w, int h, bool fullscreen, int refreshRate = 0)
		{
			width = w;
			height = h;
			Debug.Log("[Screen] SetResolution " + w + "x" + h);
		}
	}

	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

	public enum SystemLanguage
	{
		Arabic, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		// The folder that holds the saved data; PERSISTENT_DATA_PATH sets it.
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static string identifier { get; set; } = "com.example.game";
		public static string version { get; set; } = "1.0";
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo c = CultureInfo.CurrentUICulture;
				if (c.Name.StartsWith("zh")) return c.Name.Contains("Hant") || c.Name.EndsWith("TW") || c.Name.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
				string[] codes = { "en", "ko", "ja", "fr", "de", "es", "pt", "it", "ru", "ar", "iv" };
				SystemLanguage[] langs = { SystemLanguage.English, SystemLanguage.Korean, SystemLanguage.Japanese, SystemLanguage.French, SystemLanguage.German,
					SystemLanguage.Spanish, SystemLanguage.Portuguese, SystemLanguage.Italian, SystemLanguage.Russian, SystemLanguage.Arabic, SystemLanguage.English };
				int i = Array.IndexOf(codes, c.TwoLetterISOLanguageName);
				return i < 0 ? SystemLanguage.Unknown : langs[i];
			}
		}
		public static void OpenURL(string url) { Debug.Log("[Application] OpenURL " + url); }
		public static void Quit() { Engine.quit = true; }
	}

	public static class SystemInfo
	{
		static string Cpu(string key)
		{
			try { return File.ReadLines("/proc/cpuinfo").Where(l => l.StartsWith(key)).Select(l => l.Split(':')[1].Trim()).FirstOrDefault(); }
			catch (IOException) { return null; }
		}
		public static int processorFrequency { get { double mhz; return double.TryParse(Cpu("cpu MHz"), NumberStyles.Float, CultureInfo.InvariantCulture, out mhz) ? (int)mhz : 0; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return Cpu("model name") ?? System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static string graphicsDeviceName { get { return "None"; } }
		public static string graphicsDeviceType { get { return "Null"; } }
		public static int graphicsShaderLevel { get { return 0; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public static class PlayerPrefs
	{
		// All keys live in one JSON file under persistentDataPath, written on every change.
		static JsonObject data;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.json"); } }
		static JsonObject Data
		{
			get
			{
				if (data == null) data = File.Exists(FilePath) ? (JsonObject)JsonNode.Parse(File.ReadAllText(FilePath)) : new JsonObject();
				return data;
			}
		}
		static void Set(string key, JsonNode v) { Data[key] = v; Save(); }
		public static void Save() { File.WriteAllText(FilePath, Data.ToJsonString(new JsonSerializerOptions { WriteIndented = true })); }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteAll() { Data.Clear(); Save(); }
		public static void SetString(string key, string v) { Set(key, JsonValue.Create(v)); }
		public static string GetString(string key, string def = "") { return HasKey(key) ? Data[key].ToString() : def; }
	}

	public static class JsonUtility
	{
		// Unity's rules: public and [SerializeField] fields of [Serializable] types; no properties.
		static IEnumerable<FieldInfo> Fields(Type t)
		{
			List<Type> chain = new List<Type>();
			for (Type k = t; k != null && k != typeof(object) && k != typeof(Object); k = k.BaseType) chain.Insert(0, k);
			foreach (Type k in chain)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Supported(f.FieldType))
						yield return f;
		}

		static bool Supported(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (t.IsArray) return Supported(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Supported(t.GetGenericArguments()[0]);
			return !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false);
		}

		static JsonNode Write(object v, Type t)
		{
			if (v == null) return t == typeof(string) ? JsonValue.Create("") : t.IsArray || t.IsGenericType ? new JsonArray() : null;
			if (t.IsEnum) return JsonValue.Create(Convert.ToInt32(v));
			if (v is string s) return JsonValue.Create(s);
			if (v is bool b) return JsonValue.Create(b);
			if (t.IsPrimitive) return JsonValue.Create(Convert.ToDouble(v));
			if (v is IList list)
			{
				Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				JsonArray a = new JsonArray();
				foreach (object x in list) a.Add(Write(x, e));
				return a;
			}
			JsonObject o = new JsonObject();
			foreach (FieldInfo f in Fields(t)) o[f.Name] = Write(f.GetValue(v), f.FieldType);
			return o;
		}

		static object Read(JsonNode n, Type t, object into)
		{
			if (n == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t == typeof(string)) return n.ToString();
			if (t.IsEnum) return Enum.ToObject(t, (int)n.GetValue<double>());
			if (t == typeof(bool)) return n.GetValue<bool>();
			if (t.IsPrimitive) return Convert.ChangeType(n.GetValue<double>(), t, CultureInfo.InvariantCulture);
			if (t.IsArray)
			{
				JsonArray a = n.AsArray();
				Array arr = Array.CreateInstance(t.GetElementType(), a.Count);
				for (int i = 0; i < a.Count; i++) arr.SetValue(Read(a[i], t.GetElementType(), null), i);
				return arr;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (JsonNode x in n.AsArray()) list.Add(Read(x, t.GetGenericArguments()[0], null));
				return list;
			}
			object obj = into ?? Activator.CreateInstance(t);
			JsonObject o = n.AsObject();
			foreach (FieldInfo f in Fields(t))
				if (o.ContainsKey(f.Name)) f.SetValue(obj, Read(o[f.Name], f.FieldType, null));
			return obj;
		}

		public static string ToJson(object obj) { return ToJson(obj, false); }
		public static string ToJson(object obj, bool prettyPrint)
		{
			return obj == null ? "" : Write(obj, obj.GetType()).ToJsonString(new JsonSerializerOptions { WriteIndented = prettyPrint });
		}
		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
		public static object FromJson(string json, Type type) { return string.IsNullOrEmpty(json) ? null : Read(JsonNode.Parse(json), type, null); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		// The host registers the assets that Resources.Load finds.
		public static void Register(string path, Object asset) { assets[path] = asset; }
		public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }
		public static Object Load(string path, Type t) { Object o = Load(path); return t.IsInstanceOfType(o) ? o : null; }
	}

	public class MissingComponentException : Exception { public MissingComponentException(string m) : base(m) { } }

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)] public abstract class PropertyAttribute : Attribute { }
	public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
	public class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
	public class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class DefaultExecutionOrder : Attribute { public readonly int order; public DefaultExecutionOrder(int order) { this.order = order; } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } }
}

// Declared because src/SnakePart.cs imports this namespace.
namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
