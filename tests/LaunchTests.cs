using Xunit;

public class LaunchTests
{
	// Job 1: Loader loads Main, the home screen shows best score and coins; a second run reads what the first saved.
	[Fact]
	public void LoaderStartsMainAndSavedDataIsReadBack()
	{
		Run first = Run.Scene("Loader", "wait 5\nshow\n");
		Assert.Contains("[Loader] Loading complete", first.Out);
		Assert.Contains("Canvas/UI/homeUI/bestScore = 0", first.Out);
		Assert.Contains("Canvas/UI/coinUI/currentCoinText = 0", first.Out);
		Assert.Contains("\"PlayerData\"", first.Prefs);
		string saved = first.Prefs.Replace("\\u0022coin\\u0022:0", "\\u0022coin\\u0022:321").Replace("\\\"coin\\\":0", "\\\"coin\\\":321");
		Assert.NotEqual(first.Prefs, saved);
		System.IO.File.WriteAllText(System.IO.Path.Combine(first.Data, "prefs.json"), saved);
		Run second = Run.Scene("Main", "wait 1\nshow\n", first.Data);
		Assert.Contains("[Data Manager] Player Data Loaded.", second.Out);
		Assert.Contains("Canvas/UI/coinUI/currentCoinText = 321", second.Out);
	}
}
