// The scenario harness: runs the example program in its own process with a command script on
// standard input and a fresh persistentDataPath, as a user runs the game.
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Run
{
	public string Out, Err, Data;
	public string Prefs { get { string p = Path.Combine(Data, "prefs.json"); return File.Exists(p) ? File.ReadAllText(p) : ""; } }
	// The player data the run saved.
	public PlayerData Saved { get { return UnityEngine.JsonUtility.FromJson<PlayerData>(System.Text.Json.Nodes.JsonNode.Parse(Prefs)["PlayerData"].GetValue<string>()); } }

	// A data folder whose prefs hold the given player data, as a player who has played before.
	public static string With(Action<PlayerData> set)
	{
		PlayerData d = new PlayerData();
		set(d);
		string dir = Directory.CreateTempSubdirectory("game-").FullName;
		File.WriteAllText(Path.Combine(dir, "prefs.json"), new System.Text.Json.Nodes.JsonObject { ["PlayerData"] = UnityEngine.JsonUtility.ToJson(d) }.ToJsonString());
		return dir;
	}

	public static int Count(string text, string part) { return text.Split(part).Length - 1; }

	static string ExampleDll
	{
		get
		{
			string dir = AppContext.BaseDirectory;
			string config = new DirectoryInfo(dir).Parent.Name;
			string root = dir;
			while (!File.Exists(Path.Combine(root, "README.md"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
			return Path.Combine(root, "example", "bin", config, "net10.0", "Example.dll");
		}
	}

	// Runs SCENE with the script; data is the persistentDataPath (a new folder unless given), also the working folder.
	public static Run Scene(string scene, string script, string data = null)
	{
		data = data ?? Directory.CreateTempSubdirectory("game-").FullName;
		ProcessStartInfo si = new ProcessStartInfo("dotnet", "\"" + ExampleDll + "\" " + scene)
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = data
		};
		si.Environment["PERSISTENT_DATA_PATH"] = data;
		using (Process p = Process.Start(si))
		{
			System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
			p.StandardInput.Write(script.Replace("\r", ""));
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			Assert.True(p.WaitForExit(120000), "the example did not end");
			return new Run { Out = output, Err = err.Result, Data = data };
		}
	}
}

// Runs a scene in this process, for what only tests may set: a fresh persistentDataPath, and the static
// state that a new process starts without (the message table, the prefs cache, the store) cleared.
public static class InProcess
{
	class Steps : TextReader
	{
		readonly System.Collections.Generic.IEnumerator<object> steps;
		public Steps(System.Collections.Generic.IEnumerable<object> s) { steps = s.GetEnumerator(); }
		public override string ReadLine()
		{
			while (steps.MoveNext())
			{
				if (steps.Current is Action a) a();
				else return (string)steps.Current;
			}
			return null;
		}
	}

	static void SetStatic(Type t, string field, object value) { t.GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, value); }

	// What the current run prints.
	public static StringWriter Log;

	// Steps are command lines, and actions run between them; returns what the run printed.
	public static string Run(string scene, System.Collections.Generic.IEnumerable<object> steps)
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("game-").FullName);
		((System.Collections.IDictionary)typeof(Messenger).GetField("eventTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
		SetStatic(typeof(UnityEngine.PlayerPrefs), "data", null);
		SetStatic(typeof(PurchaseManager), "m_StoreController", null);
		SetStatic(typeof(PurchaseManager), "m_StoreExtensionProvider", null);
		TextWriter output = Console.Out, errors = Console.Error;
		Console.SetOut(Log = new StringWriter());
		Console.SetError(Log);
		try { UnityEngine.Player.Run(scene, new Steps(steps)); }
		finally { Console.SetOut(output); Console.SetError(errors); }
		return Log.ToString();
	}
	public static string Run(string scene, params object[] steps) { return Run(scene, (System.Collections.Generic.IEnumerable<object>)steps); }
}
