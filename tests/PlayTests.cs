using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayTests
{
	static void SetStatic(Type t, string field, object value) { t.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value); }

	// Runs Main in this process (for what only tests may do).
	static string InProcess(params object[] steps)
	{
		UnityEngine.SceneManagement.SceneManager.Register("Main", MainScene.Create);
		return global::InProcess.Run("Main", steps);
	}

	// The output cut at each "mark" line of the script (an unknown command, echoed by the player).
	static string[] Parts(Run r) { return r.Out.Split("> unknown command: mark"); }

	// The block lives in the order `show` prints them.
	static string LivesOf(string part) { return string.Join(",", Regex.Matches(part, @"lifeText = (\d+)").Select(m => m.Groups[1].Value)); }

	const string Play = "wait 2\nclick playButton\nwait 4\n";
	const string Die = "hit Snake(Clone) Deadzone\nwait 1\n";
	const string Close = Die + "click continueUI/closeButton\nwait 1.5\n";
	const string Lives = "BlockHolder/Block(Clone)/lifeText = ";

	// Job 22: "DoStartGame" broadcast starts a game (the snake keeps its 5000 last positions); with no rewarded ad, a quick item without coins is refused and death skips the continue offer.
	[Fact]
	public void DoStartGameStartsAGameAndNoAdMeansNoContinue()
	{
		Type ad = typeof(Heyzap.HZIncentivizedAd);
		string o;
		int positions = 0;
		try
		{
			o = InProcess("wait 2", (Action)(() => { SetStatic(ad, "available", false); Messenger.Broadcast("DoStartGame"); }), "wait 4",
				(Action)(() => positions = GameController.Instance.PrimarySnake.Positions.Count), "show",
				"click quickHand", "click barModeButton", "hit Snake(Clone) Deadzone", "wait 1", "show");
		}
		finally { SetStatic(ad, "available", true); }
		Assert.Contains("NewProgressionEvent(Start, Game)", o);
		Assert.Equal(5000, positions);
		Assert.Contains("[Audio] Shoot", o);
		Assert.Contains("\nSnake(Clone)/levelText = 1", o);
		Assert.Contains("> click barModeButton refused: not interactable", o);
		Assert.Contains("[Audio] Die", o);
		Assert.DoesNotContain("continueUI", o);
		Assert.Contains("resultUI/currentScore = 0", o);
	}

	// Job 2: Play from the home screen (a second tap is blocked), count 3-2-1 with the snake on the bar, launch; the bar follows a drag
	// (with the shoot item it fires at the block above it: the one at x=-3 after a 200 px drag to the left).
	[Fact]
	public void NormalPlayCountsLaunchesAndTheBarFollowsTheDrag()
	{
		Run r = Run.Scene("Loader", "wait 5\nclick playButton\nclick playButton\nwait 1\nshow\nwait 3\nshow\nclick quickHand\nclick shootModeButton\nwait 0.1\n"
			+ "press 540 400\ndrag 340 400\nrelease\nwait 2\nshow\n", Run.With(d => d.coin = 100));
		Assert.Contains("> click playButton refused: blocked by Canvas/UI", r.Out);
		Assert.Contains("playUI/count = 3", r.Out);
		Assert.Contains("Bar/Snake(Clone)/levelText = 1", r.Out);
		Assert.Contains("\nSnake(Clone)/levelText = 1", r.Out);
		Assert.Equal(3, Run.Count(r.Out.Substring(0, r.Out.IndexOf("[Audio] Shoot")), "[Audio] Count"));
		Assert.Contains("playUI/coins = 70", r.Out);
		Assert.Equal("2,1,1,3,3,2", LivesOf(r.Out.Substring(r.Out.LastIndexOf("[Audio] Item"))));
	}

	// Job 3: a block breaks (score, brick sound, an effect that ends), the octa block takes 3 hits and drops an item that the bar under it collects,
	// a row scrolls in after 10 s, and a block reaching the floor kills the snake.
	[Fact]
	public void BlocksBreakScrollAndKillOnTheFloor()
	{
		Run r = Run.Scene("Main", Play + "hit Snake(Clone) BlockHolder/Block(Clone)#1\nwait 0.1\nshow\n"
			+ "hit Snake(Clone) OctaBlock(Clone)\nhit Snake(Clone) OctaBlock(Clone)\nhit Snake(Clone) OctaBlock(Clone)\nwait 4\nhit Snake(Clone) Destroy(Clone)\nmark\nwait 6\nshow\nmark\nwait 50\nshow\n");
		string[] p = Parts(r);
		Assert.Contains("[Audio] Brick\nCanvas/UI/playUI/score = 1", p[0]);
		Assert.Contains("[Audio] Brick\n[Audio] Item", p[0]);
		Assert.Equal(5, Run.Count(p[0], "lifeText"));
		Assert.Contains("> no object matches Destroy(Clone)", p[0]);
		Assert.Equal(6, Run.Count(p[1], "lifeText"));
		Assert.Contains("playUI/score = 2", p[1]);
		Assert.Contains("[Audio] Die", p[2]);
		Assert.Contains("continueUI/continueButton/count =", p[2]);
	}

	// Job 4 (with noads): a stone block takes hits and stays; an upgrade xN lifts the level by N and grows the tail; a coin gives 4.
	[Fact]
	public void PickUpsStoneUpgradeAndCoin()
	{
		string restart = Close + "click restartButton\nwait 4.5\n";
		Run r = Run.Scene("Main", Play + "hit Snake(Clone) StoneBlock(Clone)#0\nwait 1\nhit Snake(Clone) StoneBlock(Clone)#0\nmark\n" + restart
			+ "show\nhit Snake(Clone) BlockHolder/Upgrade(Clone)\nwait 1\nshow\nhit SnakePart(Clone) Bar\n" + restart + "hit Snake(Clone) BlockHolder/Coin(Clone)#0\nshow\n",
			Run.With(d => d.noads = true));
		string[] p = Parts(r);
		Assert.DoesNotContain("[Audio] Brick", p[0]);
		Assert.DoesNotContain("no object matches", p[0]);
		Assert.Contains("BlockHolder/Upgrade(Clone)/levelText = x2", p[1]);
		Assert.Contains("[Audio] LevelUp", p[1]);
		Assert.Contains("\nSnake(Clone)/levelText = 3", p[1]);
		Assert.Contains("playUI/level = <size='50'><b>X</b></size>3", p[1]);
		Assert.Contains("> 2 objects match SnakePart(Clone)", p[1]);
		Assert.Contains("[Audio] Coin", p[1]);
		Assert.Contains("playUI/coins = 4", p[1]);
	}

	// Job 5 rules: fever breaks any block in one hit and ends after 15 s; shoot fires every 2 s at the block above the bar;
	// death clears the item modes (no more shots after the continue).
	[Fact]
	public void FeverAndShootItemsRunOnTheirTimersAndEndOnDeath()
	{
		Run r = Run.Scene("Main", Play + "press 540 400\ndrag 1540 400\nrelease\nclick quickHand\nclick feverModeButton\nwait 0.2\nhit Snake(Clone) OctaBlock(Clone)\nwait 0.1\nmark\n"
			+ "wait 15.5\nhit Snake(Clone) BlockHolder/Block(Clone)#0\nwait 0.5\nshow\nmark\nclick quickHand\nclick shootModeButton\nwait 0.1\npress 540 400\ndrag 240 400\nrelease\nwait 2.1\nshow\nmark\n"
			+ Die + "click continueButton\nwait 11\nshow\n", Run.With(d => d.coin = 200));
		string[] p = Parts(r);
		Assert.Contains("[Audio] Brick\n", p[0]);
		Assert.DoesNotContain("[Audio] Brick", p[1]);
		Assert.Equal("1,1,2,3,2,1,2", LivesOf(p[1]));
		Assert.Contains("playUI/coins = 140", p[2]);
		Assert.Equal("1,1,2,3,1,1,2", LivesOf(p[2]));
		Assert.Contains("ADS:ContinueAds", p[3]);
		Assert.StartsWith(LivesOf(p[2]), LivesOf(p[3]));
	}

	// Job 5: with the wide bar (twice the width) the bar, moved 1.5 to the right, still collects the item dropped by the octa block.
	[Fact]
	public void WideBarCollectsTheOctaBlocksItem()
	{
		string hit = "hit Snake(Clone) OctaBlock(Clone)\n";
		Run r = Run.Scene("Main", Play + "click quickHand\nclick barModeButton\nwait 0.5\npress 540 400\ndrag 640 400\nrelease\n" + hit + hit + hit + "wait 4\n", Run.With(d => d.coin = 30));
		Assert.Contains("QuickItem:Bar", r.Out);
		Assert.Contains("[Audio] Brick", r.Out);
		Assert.Equal(2, Run.Count(r.Out, "[Audio] Item"));
	}

	// Job 6: the hand opens the quick item panel and pauses the game (no row scrolls in), close brings the hand back; the first item is paid with 30 coins,
	// the next, without coins, through an ad (an extra snake).
	[Fact]
	public void QuickItemsPauseAndArePaidWithCoinsOrAnAd()
	{
		Run r = Run.Scene("Main", Play + "click quickHand\nclick quickItemUI/closeButton\nwait 0.5\nclick quickHand\nwait 12\nshow\nmark\nclick barModeButton\nwait 0.5\nclick quickHand\nclick snakeItemButton\nwait 7\nshow\n", Run.With(d => d.coin = 30));
		string[] p = Parts(r);
		Assert.DoesNotContain("refused", p[0]);
		Assert.Equal(6, Run.Count(p[0], "lifeText"));
		Assert.Contains("quickItemUI/barModeButton/coinText = 30", p[0]);
		Assert.Contains("NewResourceEvent(Sink, Coin, 30, QuickItem, Bar)", p[1]);
		Assert.Contains("playUI/coins = 0", p[1]);
		Assert.Contains("ADS:QuickItemAds", p[1]);
		Assert.Equal(2, Run.Count(p[1], "\nSnake(Clone)/levelText = 1"));
	}

	// Job 7 (a tier 4 skin starts at level 5): the dead zone kills, the continue offer counts down, the ad continues at level 5;
	// a second death goes to the result, which shows the challenge unlock popup (level 5 reached).
	[Fact]
	public void DeathOffersOneContinueByAdAtTheLastLevel()
	{
		Run r = Run.Scene("Main", Play + "show\n" + Die + "wait 1\nshow\nclick continueButton\nwait 7\nshow\nmark\nwait 4\n" + Die + "wait 1\nshow\n", Run.With(d => d.currentSkin = "Pack0"));
		string[] p = Parts(r);
		Assert.Contains("\nSnake(Clone)/levelText = 5", p[0]);
		Assert.Contains("[Audio] Die", p[0]);
		Assert.Contains("continueUI/continueButton/count = 9", p[0]);
		Assert.Contains("ADS:ContinueAds", p[0]);
		Assert.Contains("Bar/Snake(Clone)/levelText = 5", p[0]);
		Assert.DoesNotContain("continueUI", p[1]);
		Assert.Contains("[Audio] Unlock", p[1]);
		Assert.Contains("resultUI/currentScore = 0", p[1]);
	}

	// Job 8: a new record (score 1) is saved and shown; share writes a PNG; no-ads is declined by the store; restart; the second
	// result shows the best score and the reward ad (+40 coins); home shows the best score.
	[Fact]
	public void ResultShowsRecordSharesRewardsAndRestarts()
	{
		Run r = Run.Scene("Main", Play + "hit Snake(Clone) BlockHolder/Block(Clone)#1\n" + Close + "show\nclick resultUI/adsButton\nclick shareButton\nwait 2\nclick noadsButton\nwait 1\nmark\n"
			+ "click restartButton\nwait 4.5\n" + Close + "show\nclick resultUI/adsButton\nwait 9\nshow\nmark\nclick resultUI/buttonHolder/homeButton\nwait 1\nshow\n");
		string[] p = Parts(r);
		Assert.Contains("resultUI/newRecord =", p[0]);
		Assert.Contains("resultUI/currentScore = 1", p[0]);
		Assert.Contains("> click resultUI/adsButton refused: inactive", p[0]);
		Assert.True(File.Exists(Path.Combine(r.Data, "ScreenShot.png")));
		Assert.Contains("InitiatePurchase(snakebs_noads, unpaid)", p[0]);
		Assert.Contains("Reason of 'PaymentDeclined'", r.Err);
		Assert.DoesNotContain("newRecord", p[1]);
		Assert.Contains("resultUI/bestScore = 1", p[1]);
		Assert.Contains("resultUI/adsButton/text = +40", p[1]);
		Assert.Contains("coinUI/currentCoinText = 40", p[1]);
		Assert.Contains("homeUI/bestScore = 1", p[2]);
		Assert.Contains("\\u0022bestScore\\u0022:{\\u0022value\\u0022:1}", r.Prefs);
	}

	// Rules: the ads counter (+0.5 a result under 10 points) forces an interstitial at the 6th result, and only then;
	// a coin picked up without noads gives 2.
	[Fact]
	public void SixLowResultsForceAnInterstitial()
	{
		string cycle = Close + "click restartButton\nwait 4.5\n";
		Run r = Run.Scene("Main", Play + cycle + cycle + "hit Snake(Clone) BlockHolder/Coin(Clone)#0\nshow\n" + cycle + cycle + cycle + Close);
		Assert.Contains("playUI/coins = 2", r.Out);
		Assert.Equal(1, Run.Count(r.Out, "[ADSManager] Show intestitials."));
		Assert.Equal(6, Run.Count(r.Out.Substring(0, r.Out.IndexOf("[ADSManager] Show intestitials.")), "PlayTime"));
	}

	// Rules (a tier 2 skin starts at level 3): a block of life 4 keeps 1 (one hit, then level-1 more), a block of life 1 breaks at once.
	[Fact]
	public void BlockLifeAgainstSnakeLevel()
	{
		Run r = Run.Scene("Main", Play + "show\nmark\nhit Snake(Clone) BlockHolder/Block(Clone)#0\nwait 1\nshow\nmark\nhit Snake(Clone) BlockHolder/Block(Clone)#0\nwait 1\nshow\n", Run.With(d => d.currentSkin = "Skin16"));
		string[] p = Parts(r);
		Assert.Contains("playUI/level = <size='50'><b>X</b></size>3", p[0]);
		Assert.Equal("4,3,5,7,6,4", LivesOf(p[0]));
		Assert.Equal("1,3,5,7,6,4", LivesOf(p[1]));
		Assert.Equal("3,5,7,6,4", LivesOf(p[2]));
		Assert.Contains("[Audio] Brick\nCanvas/UI/playUI/score = 1", p[2]);
	}
}
