using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class EditorPromoTests
{

	// The output of each show (the texts it prints and the calls since), the click sounds counted apart.
	static string[] Shows(Run r, out int clicks)
	{
		string o = r.Out.Replace("\r", "");
		clicks = Run.Count(o, "[Audio] Click\n");
		return Regex.Split(o.Replace("[Audio] Click\n", ""), "(?=Canvas/StageEditor/currentStageText)");
	}

	const string Stage = "Canvas/StageEditor/currentStageText = STAGE : ", Item = "StageBlockHolder/holder/";

	// Job 23: place and number blocks, remove one, change stage, save; the next start loads the saved stages; Escape quits.
	[Fact]
	public void StageEditorEditsSavesAndLoadsStages()
	{
		Run first = Run.Scene("StageEditor", "wait 0.02\nclick octa\npress 1000 768\nrelease\nkey Plus\nkey Plus\nkey KeypadMinus\nshow\n" +
			"click square\npress 540 1200\nkey Backspace\nclick nextStageButton\npress 300 1800\nrelease\n" +
			"click prevStageButton\nclick prevStageButton\nshow\nclick saveButton\nkey Escape\nshow\n");
		string[] shows = Shows(first, out int clicks);
		Assert.Equal(new[] { "", Stage + "0/49\n" + Item + "OctaItem(Clone)/text = 6\n", Stage + "49/49\n" }, shows);
		Assert.Equal(10, clicks);
		Assert.True(File.Exists(Path.Combine(first.Data, "savedata.data")));

		Run second = Run.Scene("StageEditor", "wait 0.02\nshow\nclick nextStageButton\nshow\n", first.Data);
		Assert.Equal(new[] { "", Stage + "0/49\n" + Item + "OctaItem(Clone)/text = 6\n", Stage + "1/49\n" + Item + "SquareItem(Clone)/text = 5\n" },
			Shows(second, out clicks));
	}

	// The grid: its lower edge (row 8 of 8) and side margins are outside; right click and Delete remove only a block; stages wrap both ways.
	[Fact]
	public void StageGridBoundsRemovalAndWrap()
	{
		Run r = Run.Scene("StageEditor", "wait 0.02\npress 540 720\nkey Plus\npress 5 1200\npress 1075 1200\npress 540 1919\nshow\n" +
			"click upgrade\npress 540 721\nkey Plus\nshow\npress 540 721 1\nkey Delete\npress 540 1200 1\nshow\n" +
			"click prevStageButton\nshow\nclick nextStageButton\nshow\n");
		Assert.Equal("", r.Err);
		Assert.Equal(new[] { "", Stage + "0/49\n", Stage + "0/49\n" + Item + "UpgradeItem(Clone)/text = x6\n", Stage + "0/49\n", Stage + "49/49\n", Stage + "0/49\n" },
			Shows(r, out int clicks));
		Assert.Equal(5, clicks);
	}

	// Job 24: each button reaches the native plugin; its callbacks reach the listener, which saves the icon-title content;
	// show icon-title spawns a copy each time and hands the content to PromoteHTManager, remove destroys them all.
	[Fact]
	public void PromoButtonsReachPluginAndCallbacksReachListener()
	{
		Run r = Run.Scene("PromoDemo", "wait 0.04\nclick promo init\nclick show image-video\nclick show icon-title\nclick show icon-title\n" +
			"click IconTitle(Clone)\nclick remove icon-title\nwait 0.04\nclick IconTitle(Clone)\nclick show window-video\n" +
			"click remove window-video\nclick open App Url\nclick icon-title report\nwait 0.04\n");
		string o = r.Out.Replace("\r", "");
		Assert.Contains("[promo] _initPromoWithDebug(True)\n[promo] _presentPromoImageVideo()\nimage video load success\n", o);
		Assert.Equal(2, Run.Count(o, "[PromoteHTManager] Content : https://promo-img.example/2017/10/17/u217d305d0d7057fu.png&11111111111"));
		Assert.Contains("> 2 objects match IconTitle(Clone)", o);
		Assert.Contains("> no object matches IconTitle(Clone)", o);
		Assert.Contains("[promo] _showWindowVideoViewWithOrigin_X(100, 100, 80, 120, 0.348889)\nwindow video load success\n" +
			"[promo] _removeWindowVideo()\n[promo] _openAppUrl()\n[promo] _iconTitleShowReport()\n" +
			"icon and title load success :https://promo-img.example/icon.png&22222222222\n", o);
		Assert.Contains("\"adcontentCellBack\": \"https://promo-img.example/icon.png\\u002622222222222\"", r.Prefs);
	}

	// Before init the plugin's loads report failure to the listener and nothing is saved; remove with no copies only logs.
	[Fact]
	public void PromoFailsBeforeInitAndRemoveWithoutCopies()
	{
		Run r = Run.Scene("PromoDemo", "wait 0.04\nclick show window-video\nclick icon-title report\nclick remove icon-title\nwait 0.04\n");
		Assert.Equal(2, Run.Count(r.Out, "promo failed\npromo not initialized"));
		Assert.Contains("objList is null!!!", r.Out);
		Assert.DoesNotContain("load success", r.Out);
		Assert.DoesNotContain("adcontentCellBack", r.Prefs);
	}
}
