using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ProgressTests
{
	static string Ago(double hours) { return DateTime.Now.AddHours(-hours).ToString(); }

	static string Repeat(string lines, int n) { return string.Concat(Enumerable.Repeat(lines, n)); }

	static List<string> Tier(int tier) { return Enumerable.Range(tier * 16, 16).Select(i => "Skin" + i).ToList(); }

	// Job 9: the list, stage 1 from its start level with its goal, success with bonus coins, next, a failed retry, back.
	[Fact]
	public void ChallengeModeFromTheListToSuccessNextRetryAndBack()
	{
		Run r = Run.Scene("Main", "wait 2\nclick homeUI/challengeButton\nwait 1\nclick ChallengeItem(Clone)#0\nwait 2\nshow\n"
			+ Repeat("wait 2\nhit Snake(Clone) BlockHolder/Upgrade(Clone)#0\n", 25) + "wait 5\nshow\n"
			+ "click resultUI/playButton\nwait 2\nshow\nwait 4\nhit Snake(Clone) Deadzone\nwait 2\nclick continueUI/closeButton\nwait 3\nshow\n"
			+ "click resultUI/restartButton\nwait 2\nshow\nwait 3\nhit Snake(Clone) Deadzone\nwait 2\nclick continueUI/closeButton\nwait 3\n"
			+ "click resultUI/backButton\nwait 2\nshow\n", Run.With(d => d.challengeUnlocked = true));
		Assert.Contains("playUI/challengeScore = 1/5", r.Out);
		Assert.Contains("playUI/goal = GOAL : <sprite=1> x5", r.Out);
		Assert.Contains("resultUI/successText", r.Out);
		Assert.Contains("NewResourceEvent(Source, Coin, 80, Challenge, Coin)", r.Out);
		Assert.Contains("resultUI/failedText", r.Out);
		Assert.Equal(2, r.Out.Split("playUI/goal = GOAL : <sprite=1> x8").Length - 1);
		Assert.Contains("challengeUI/stageText = 1/10", r.Out);
		PlayerData saved = r.Saved;
		Assert.Equal(1, (int)saved.challengeCleared);
		Assert.Equal(80, saved.coin);
	}

	// Cleared and locked stages do not start; only the active one does, at its own start level; only locked ones show their extra bonus.
	[Fact]
	public void OnlyTheActiveChallengeStarts()
	{
		Run r = Run.Scene("Main", "wait 2\nclick homeUI/challengeButton\nwait 1\nshow\nclick ChallengeItem(Clone)#0\nclick ChallengeItem(Clone)#2\nwait 1\n"
			+ "click ChallengeItem(Clone)#1\nwait 2\nshow\n", Run.With(d => { d.challengeUnlocked = true; d.challengeCleared = 1; }));
		Assert.Equal(3, r.Out.Split("extraBonus/extraBonusText = +<sprite=2> 30").Length - 1);
		Assert.Single(r.Out.Split("playUI/stage = ").Skip(1));
		Assert.Contains("Stage</font> 2", r.Out);
		Assert.Contains("playUI/challengeScore = 3/8", r.Out);
		Assert.Contains("Snake(Clone)/levelText = 3", r.Out);
	}

	// With all ten stages cleared, the list opens at 10/10 with the last stage's snake, and taps go on working.
	[Fact]
	public void ChallengeListOpensWhenAllAreCleared()
	{
		Run r = Run.Scene("Main", "wait 2\nclick homeUI/challengeButton\nwait 1\nshow\nclick challengeUI/backButton\nwait 1\nclick homeUI/labButton\n",
			Run.With(d => { d.challengeUnlocked = true; d.challengeCleared = 10; }));
		Assert.Equal("", r.Err);
		Assert.Contains("challengeUI/stageText = 10/10", r.Out);
		Assert.Contains("challengeUI/snakeDisplayer/levelText = x19", r.Out);
		Assert.DoesNotContain("refused", r.Out);
	}

	// Job 10: the shop button opens the shop; select an owned skin, buy a random one and close the popup, too few coins, the ad, the special page.
	[Fact]
	public void ShopSelectsBuysAndRewardsAds()
	{
		Run r = Run.Scene("Main", "wait 2\nclick homeUI/buttonHolder/shopButton\nwait 1\nshow\nclick SkinItem(Clone)#1\nwait 1\n"
			+ "click buyButton/button\nwait 3\nclick skinPopupUI/closeButton\nwait 1\nclick buyButton/button\nwait 1\nclick adsButton/button\nwait 7.5\n"
			+ "click specialButton\nwait 1\nshow\nclick shopUI/backButton\nwait 1\n",
			Run.With(d => { d.coin = 210; d.unlockedSkins[0].ids.Add("Skin3"); }));
		Assert.Contains("shopUI/buyButton/text = 200", r.Out);
		Assert.Contains("NewResourceEvent(Sink, Coin, 200, Skin, Skin)", r.Out);
		Assert.Single(r.Out.Split("[Audio] Beep").Skip(1));
		Assert.Contains("special/coinButton0/coinText = + 500", r.Out);
		Assert.DoesNotContain("buyButton/text", r.Out.Substring(r.Out.LastIndexOf("coinButton0")));
		PlayerData saved = r.Saved;
		Assert.Equal(30, saved.coin);
		Assert.Equal("Skin3", saved.currentSkin);
		Assert.Equal(3, saved.unlockedSkins[0].ids.Count);
		Assert.Contains(saved.unlockedSkins[0].ids[2], Tier(0));
	}

	// Buying the tier's last locked skin turns the buy button off at once.
	[Fact]
	public void ShopBuysTheTiersLastSkinOnce()
	{
		Run r = Run.Scene("Main", "wait 2\nclick homeUI/buttonHolder/shopButton\nwait 1\nclick buyButton/button\nwait 3\nclick skinPopupUI/closeButton\nwait 1\n"
			+ "click buyButton/button\nwait 3\n", Run.With(d => { d.coin = 500; d.unlockedSkins[0].ids = Tier(0).Take(15).ToList(); }));
		Assert.Equal("", r.Err);
		PlayerData saved = r.Saved;
		Assert.Equal(300, saved.coin);
		Assert.Equal(Tier(0), saved.unlockedSkins[0].ids.OrderBy(id => int.Parse(id.Substring(4))));
	}

	// Each tier page has its price and unlocks a skin of its own tier; "use" selects it; the packs page sells no skins for coins.
	[Fact]
	public void ShopPagesPriceAndUnlockByTier()
	{
		string swipe = "press 800 1000\ndrag 200 1000\nrelease\nwait 1\nshow\n";
		Run r = Run.Scene("Main", "wait 2\nclick homeUI/buttonHolder/shopButton\nwait 1\n" + swipe + "click buyButton/button\nwait 3\nclick skinPopupUI/useButton\nwait 1\n"
			+ swipe + "click buyButton/button\nwait 3\nclick skinPopupUI/closeButton\nwait 1\n" + swipe, Run.With(d => d.coin = 700));
		Assert.Contains("shopUI/buyButton/text = 300", r.Out);
		Assert.Contains("shopUI/buyButton/text = 400", r.Out);
		Assert.DoesNotContain("buyButton/text", r.Out.Substring(r.Out.LastIndexOf("[Audio] Swipe")));
		PlayerData saved = r.Saved;
		Assert.Equal(0, saved.coin);
		Assert.Contains(saved.currentSkin, Tier(1));
		Assert.Equal(new[] { saved.currentSkin }, saved.unlockedSkins[1].ids);
		Assert.Contains(Assert.Single(saved.unlockedSkins[2].ids), Tier(2));
	}

	// Job 11: too few coins for the size upgrade; size and missile upgrades through the robot arm, saved; a locked bar refused, an unlocked one selected.
	[Fact]
	public void LabUpgradesAndSelectsBars()
	{
		Run r = Run.Scene("Main", "wait 2\nclick homeUI/labButton\nwait 1\nclick BarItem(Clone)#1\nclick BarItem(Clone)#2\n"
			+ "click sizeUpgradeButton/button\nwait 4.5\nclick missileUpgradeButton/button\nwait 4.5\nclick missileUpgradeButton/button\nwait 4.5\n"
			+ "click sizeUpgradeButton/button\nwait 1\nshow\n", Run.With(d => { d.coin = 250; d.barUnlocked[2] = true; }));
		Assert.Equal(3, r.Out.Split("[Audio] Upgrade").Length - 1);
		Assert.Single(r.Out.Split("[Audio] Beep").Skip(1));
		Assert.Contains("sizeUpgradeButton/currentText = 104", r.Out);
		Assert.Contains("sizeUpgradeButton/priceText = 150", r.Out);
		Assert.Contains("missileUpgradeButton/currentText = 42", r.Out);
		PlayerData saved = r.Saved;
		Assert.Equal(50, saved.coin);
		Assert.Equal(1, saved.barLevel);
		Assert.Equal(1.04f, (float)saved.barSize, 3);
		Assert.Equal(2, saved.missileLevel);
		Assert.Equal(42, saved.missilePerMinute);
		Assert.Equal(2, saved.currentBarIndex);
	}

	// Upgrade prices grow with the level; past level 10 the size upgrade stops.
	[Fact]
	public void UpgradePricesFollowTheLevel()
	{
		Run r = Run.Scene("Main", "wait 2\nclick homeUI/labButton\nwait 1\nshow\nclick sizeUpgradeButton/button\nclick missileUpgradeButton/button\nwait 4.5\nshow\n",
			Run.With(d => { d.coin = 1000; d.barLevel = 11; d.missileLevel = 3; }));
		Assert.Contains("click sizeUpgradeButton/button refused: not interactable", r.Out);
		Assert.Contains("sizeUpgradeButton/priceText = 650", r.Out);
		Assert.Contains("missileUpgradeButton/priceText = 300", r.Out);
		Assert.Contains("missileUpgradeButton/priceText = 400", r.Out);
		Assert.Equal(700, r.Saved.coin);
	}

	// Job 12: day 1 is due 24 h after the first play and gives its coins; day 2, 24 h later, gives coins and the bonus through an ad.
	[Fact]
	public void DailyRewardGivesCoinsThenCoinsAndBonusByAd()
	{
		Run first = Run.Scene("Main", "wait 2\nshow\nclick dailyRewardUI/closeButton\nwait 1\n", Run.With(d => { d.firstPlayedDate = Ago(25); d.coin = 10; }));
		Assert.Contains("dailyRewardUI/holder/Reward0/rewardText = 50", first.Out);
		PlayerData saved = first.Saved;
		Assert.Equal(60, saved.coin);
		Assert.Equal("", (string)saved.dailyRewarded[1]);
		Run second = Run.Scene("Main", "wait 2\nclick dailyRewardUI/adsButton\nwait 8\n", Run.With(d => { d.coin = 60; d.firstPlayedDate = Ago(49); d.dailyRewarded[0] = Ago(25); }));
		saved = second.Saved;
		Assert.Equal(60 + 100 + 150 + 150, saved.coin);
		Assert.NotEqual("", (string)saved.dailyRewarded[1]);
	}

	// Day 5 is due, with the first tiers' skins all unlocked.
	static string DayFive(int tiers)
	{
		return Run.With(d =>
		{
			d.firstPlayedDate = Ago(121);
			for (int i = 0; i < 4; i++) d.dailyRewarded[i] = Ago(97 - 24 * i);
			for (int t = 0; t < tiers; t++) d.unlockedSkins[t].ids = Tier(t);
		});
	}

	// Day 5 rolls a skin, without an ad; with Tier 1 complete it is a Tier 2 skin, kept in Tier 2's list; with all tiers complete the roll goes through owned skins.
	[Fact]
	public void DayFiveSkinIsSavedInItsTier()
	{
		Run r = Run.Scene("Main", "wait 4.5\nshow\nclick skinPopupUI/useButton\nwait 1\n", DayFive(1));
		Assert.DoesNotContain("dailyRewardUI/adsButton", r.Out);
		PlayerData saved = r.Saved;
		Assert.Equal(16, saved.unlockedSkins[0].ids.Count);
		Assert.Contains(Assert.Single(saved.unlockedSkins[1].ids), Tier(1));
		Assert.Equal(saved.unlockedSkins[1].ids[0], saved.currentSkin);
		Run all = Run.Scene("Main", "wait 4.5\nclick skinPopupUI/useButton\nwait 1\n", DayFive(3));
		Assert.Equal("", all.Err);
		saved = all.Saved;
		Assert.Equal(16, saved.unlockedSkins[2].ids.Count);
		Assert.Contains(saved.currentSkin, Tier(0).Concat(Tier(1)).Concat(Tier(2)));
	}

	// Job 13: 3 h after the last gift the button gives coins, then shows the time left and gives nothing.
	[Fact]
	public void FreeGiftEveryThreeHours()
	{
		Run r = Run.Scene("Main", "wait 2\nshow\nclick homeUI/buttonHolder/freeGiftButton\nwait 1.5\nclick homeUI/buttonHolder/freeGiftButton\nwait 1\nshow\n",
			Run.With(d => { d.coin = 10; d.freeGiftTime = Ago(3.02); }));
		Assert.Contains("freeGiftButton/timeText = \n", r.Out);
		Assert.Contains("NewResourceEvent(Source, Coin, 50, FreeGift, Coin)", r.Out);
		Assert.Contains("freeGiftButton/timeText = 02:59:5", r.Out);
		Assert.Equal(60, r.Saved.coin);
	}

	// Before its 24 h are up, the next daily reward is not given.
	[Fact]
	public void DailyRewardWaitsForItsTime()
	{
		Run r = Run.Scene("Main", "wait 2\nshow\n", Run.With(d => { d.firstPlayedDate = Ago(50); d.dailyRewarded[0] = Ago(23); }));
		Assert.DoesNotContain("dailyRewardUI", r.Out);
		PlayerData saved = r.Saved;
		Assert.Equal(0, saved.coin);
		Assert.Equal("", (string)saved.dailyRewarded[1]);
	}

	// A raised score unlocks the first locked bar whose score it reaches (one per raise), with a popup that pauses the game: use selects it, close keeps the old bar.
	[Fact]
	public void ReachingABarsScoreUnlocksIt()
	{
		SceneManager.Register("Main", MainScene.Create);
		GameController gc = null;
		InProcess.Run("Main", "wait 1", (Action)(() =>
		{
			gc = GameController.Instance;
			gc.Score = 49;
			Assert.False(gc.Data.barUnlocked[1]);
			gc.Score = 320;
			Assert.Equal(new[] { true, true, false, false }, gc.Data.barUnlocked.Take(4));
		}), "wait 0.5", (Action)(() =>
		{
			Assert.True(gc.ui.barUnlockUI.Visible);
			Assert.Equal(0f, Time.timeScale);
		}), "click barUnlockUI/useButton", "wait 0.5", (Action)(() =>
		{
			Assert.Equal(1, gc.Data.currentBarIndex);
			Assert.Equal(1f, Time.timeScale);
			gc.Score = 321;
			Assert.True(gc.Data.barUnlocked[2]);
		}), "wait 0.5", "click barUnlockUI/closeButton", "wait 0.5", (Action)(() =>
		{
			Assert.Equal(1, gc.Data.currentBarIndex);
			Assert.False(gc.ui.labUI.barSelector.barItems[2].locked.gameObject.activeSelf);
			Assert.False(gc.ui.barUnlockUI.Visible);
		}));
	}
}
