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
