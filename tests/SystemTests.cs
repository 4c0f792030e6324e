// Jobs 14-21 and 25: settings, purchases, back key, pause, saved data, languages, quality, camera, calls for other code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SystemTests
{
	// A receipt server on this machine: answers each POST with the next (status, body), keeps the forms.
	class Verifier : IDisposable
	{
		readonly HttpListener http = new HttpListener();
		public readonly Queue<(int, string)> Answers = new Queue<(int, string)>();
		public readonly List<string> Forms = new List<string>();
		public readonly string Url;

		public Verifier()
		{
			System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/verify/";
			probe.Stop();
			http.Prefixes.Add(Url);
			http.Start();
			new Thread(() =>
			{
				try
				{
					for (HttpListenerContext c; (c = http.GetContext()) != null; c.Response.Close())
					{
						Forms.Add(WebUtility.UrlDecode(new StreamReader(c.Request.InputStream).ReadToEnd()));
						(int code, string body) = Answers.Dequeue();
						c.Response.StatusCode = code;
						c.Response.OutputStream.Write(Encoding.UTF8.GetBytes(body));
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
		}

		public void Dispose() { http.Close(); }
	}

	// Runs the example with the machine's language set to LANG (the game reads it on the first launch only).
	static Run Scene(string lang, string scene, string script, string data = null)
	{
		string before = Environment.GetEnvironmentVariable("LC_ALL");
		Environment.SetEnvironmentVariable("LC_ALL", lang);
		try { return Run.Scene(scene, script, data); }
		finally { Environment.SetEnvironmentVariable("LC_ALL", before); }
	}

	// Runs in-process code with the game's log (standard output and error) captured.
	static string Capture(Action run)
	{
		TextWriter output = Console.Out, errors = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Console.SetError(log);
		try { run(); }
		finally { Console.SetOut(output); Console.SetError(errors); }
		return log.ToString();
	}

	// Job 14: sound toggle saved, weibo for Chinese (facebook hidden), leaderboard signs in first, info links, sign out and in.
	[Fact]
	public void SettingsLinksLeaderboardAndSignIn()
	{
		Run r = Scene("zh_CN.UTF-8", "Loader", @"wait 5
click homeUI/buttonHolder/facebookButton
click homeUI/buttonHolder/weiboButton
wait 1
click homeUI/buttonHolder/soundButton
wait 1
click homeUI/buttonHolder/leaderboardButton
wait 1
click homeUI/buttonHolder/leaderboardButton
wait 1
click homeUI/infoButton
wait 1
click infoUI/privacyButton
click infoUI/termsButton
click infoUI/adButton
wait 1
click infoUI/signoutButton
click infoUI/signoutButton
click infoUI/signinButton
click infoUI/closeButton
wait 1
click homeUI/infoButton
");
		Assert.Contains("> click homeUI/buttonHolder/facebookButton refused: inactive", r.Out);
		Assert.Contains("[Application] OpenURL https://weibo.com/", r.Out);
		Assert.Equal(2, Run.Count(r.Out, "[Audio] Click"));
		Assert.Contains("\\u0022sound\\u0022:false", r.Prefs);
		Assert.Equal(2, Run.Count(r.Out, "[Social] ShowLeaderboardUI(leaderboard_best_score, 0)"));
		Assert.Equal(2, Run.Count(r.Out, "[Social] Authenticate()"));
		Assert.True(r.Out.IndexOf("[Social] Authenticate()") < r.Out.IndexOf("ShowLeaderboardUI"));
		Assert.Contains("OpenURL http://games.example/en/PrivacyPolicy.html\n[Application] OpenURL http://games.example/en/TermsOfService.html\n[Application] OpenURL http://games.example/en/AdvertisingChoices.html", r.Out);
		Assert.Contains("[Social] SignOut()\n> click infoUI/signoutButton refused: inactive\n[SocialManager] Try to authenticate.", r.Out);
		Assert.Equal("", r.Err);
	}

	// Job 15 with the store as users have it (unpaid): every purchase button fails cleanly and the game goes on.
	[Fact]
	public void UnpaidPurchasesFailAndTheGameGoesOn()
	{
		Run r = Run.Scene("Loader", @"wait 5
click homeUI/noadsButton
wait 1
click shopButton
wait 1
click shopUI/specialButton
wait 1
click special/coinButton3
wait 1.5
click special/snakePackButton0
wait 1.5
click shopUI/backButton
wait 1
click playButton
wait 4
show
");
		Assert.Equal(3, Run.Count(r.Err, "Product Purhcase Failed., Reason of 'PaymentDeclined'"));
		Assert.Contains("InitiatePurchase(snakebs_noads, unpaid)", r.Out);
		Assert.Contains("Canvas/UI/playUI/score = 0", r.Out);
		Assert.Contains("\\u0022snakePack0Purchased\\u0022:{\\u0022value\\u0022:false}", r.Prefs);
		Assert.DoesNotContain("Exception", r.Err);
	}

	// Job 16: the back key is ignored while the UI is blocked, then closes the shop, the continue offer and the result.
	[Fact]
	public void BackKeyClosesShopContinueAndResult()
	{
		Run r = Run.Scene("Loader", @"wait 5
click shopButton
key Escape
wait 1
show
key Escape
wait 1
show
click playButton
wait 4
hit Snake(Clone) Deadzone
wait 1
key Escape
wait 1
show
key Escape
wait 1
show
");
		string[] shows = r.Out.Split("Canvas/UI/homeUI/bestScore = 0\n");
		Assert.Contains("shopUI/buyButton/text", shows[1]);
		Assert.DoesNotContain("shopUI/buyButton/text", shows[2]);
		Assert.Contains("Canvas/UI/resultUI/currentScore = 0", r.Out);
		Assert.DoesNotContain("resultUI", shows[3]);
		Assert.Equal(4, shows.Length);
		Assert.DoesNotContain("Exception", r.Err);
	}

	// Job 17: focus back on the home screen does nothing; during play it shows the pause panel, whose button resumes.
	[Fact]
	public void FocusBackDuringPlayPauses()
	{
		Run r = Run.Scene("Loader", @"wait 5
focus out
focus in
wait 1
click pauseUI/playButton
click playButton
wait 4
focus out
focus in
wait 1
click pauseUI/playButton
wait 1
click pauseUI/playButton
");
		Assert.Equal(2, Run.Count(r.Out, "> click pauseUI/playButton refused: inactive"));
		Assert.Equal(2, Run.Count(r.Out, "[Audio] Click"));
		Assert.DoesNotContain("Exception", r.Err);
	}

	// Job 18: the sound setting and the best score persist into the next run.
	[Fact]
	public void SavedDataPersistsAcrossRuns()
	{
		Run first = Run.Scene("Loader", @"wait 5
click homeUI/buttonHolder/soundButton
wait 1
click playButton
wait 4
hit Snake(Clone) Block(Clone)#1
hit Snake(Clone) Block(Clone)#0
hit Snake(Clone) Block(Clone)#0
wait 1
hit Snake(Clone) Deadzone
wait 1
click continueUI/closeButton
wait 2
show
");
		Assert.Contains("Canvas/UI/resultUI/currentScore = 2", first.Out);
		Run second = Run.Scene("Main", "wait 2\nshow\nclick playButton\nwait 4\n", first.Data);
		Assert.Contains("[Data Manager] Player Data Loaded.", second.Out);
		Assert.Contains("Canvas/UI/homeUI/bestScore = 2", second.Out);
		Assert.DoesNotContain("[Audio]", second.Out);
	}

	// Job 19: the first launch takes the machine's language for texts; it is saved, so a later launch keeps it.
	[Fact]
	public void TextsFollowTheSavedLanguage()
	{
		Run first = Scene("ko_KR.UTF-8", "Loader", "wait 5\nshow\nclick homeUI/buttonHolder/facebookButton\nwait 1\n");
		Assert.Contains("Canvas/UI/homeUI/playButton/Label = 플레이", first.Out);
		Assert.Contains("[Application] OpenURL https://www.facebook.com/", first.Out);
		Assert.Contains("\\u0022language\\u0022:1,", first.Prefs);
		Run second = Scene("zh_CN.UTF-8", "Main", "wait 2\nshow\n", first.Data);
		Assert.Contains("Canvas/UI/homeUI/playButton/Label = 플레이", second.Out);
	}

	// Job 20: the quality level follows this machine's processor frequency and sets the resolution.
	[Fact]
	public void QualityFollowsTheProcessorFrequency()
	{
		int mhz = SystemInfo.processorFrequency;
		string quality = mhz <= 1600 ? "Low 720x1280" : mhz < 2000 ? "Medium 900x1600" : "Best 1080x1920";
		Run r = Run.Scene("Loader", "wait 5\n");
		Assert.Contains("[QualityManager] Change quality to " + quality.Split(' ')[0], r.Out);
		Assert.Contains("[Screen] SetResolution " + quality.Split(' ')[1], r.Out);
	}

	// Jobs 20 and 21 (a scene of the test's own): quality levels set the resolution; the cameras keep their sizes, one shakes back
	// to rest, and the post effects run on it.
	[Fact]
	public void QualityLevelsCameraShakeAndPostEffects()
	{
		Camera camera = null, fitted = null;
		QualityManager quality = null;
		SceneManager.Register("CameraTest", () =>
		{
			Screen.SetResolution(1080, 1920, true);
			camera = new GameObject("Camera").AddComponent<Camera>();
			camera.transform.position = new Vector3(0, 1, -10);
			camera.gameObject.AddComponent<GameCamera>().forceRatio = true;
			camera.gameObject.AddComponent<CameraFader>();
			camera.gameObject.AddComponent<CameraBlur>().iterations = 3;
			camera.gameObject.AddComponent<DepthFog>().intensity = 2f;
			fitted = new GameObject("Fitted").AddComponent<Camera>();
			fitted.gameObject.AddComponent<OrthoCameraFitter>();
			quality = Build.Add<QualityManager>((Transform)null, "Quality");
			quality.qualityDatas = new[] { GameQuality.Best, GameQuality.Low }.Select(q => Build.Asset<QualityDataBase>(q.ToString(), d => { d.quality = q; d.resolution = q == GameQuality.Low ? 1280 : 2400; d.forceResolution = true; })).ToArray();
		});
		string text = InProcess.Run("CameraTest", CameraSteps(() => new[] { camera, fitted }, () => quality));
		Assert.Contains("[QualityManager] Screen resolution changed to 720x1280", text);
		Assert.Contains("[QualityManager] Screen resolution changed to 1080x1920", text);
		Assert.DoesNotContain("Exception", text);
	}

	static IEnumerable<string> CameraSteps(Func<Camera[]> cameras, Func<QualityManager> quality)
	{
		yield return "wait 0.1";
		Camera camera = cameras()[0];
		Assert.Equal(new[] { 9.6f, 9.6f }, cameras().Select(c => (float)Math.Round(c.orthographicSize, 3)));
		Assert.Equal(DepthTextureMode.Depth, camera.depthTextureMode);
		Material fog = (Material)typeof(PostEffectBase).GetProperty("material", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(camera.GetComponent<DepthFog>());
		Assert.Equal(2f, fog.GetFloat("_Intensity"));
		camera.GetComponent<CameraFader>().FadeOut(0.5f);
		camera.GetComponent<GameCamera>().Shake();
		yield return "wait 0.1";
		Assert.NotEqual(new Vector3(0, 1, -10), camera.transform.position);
		yield return "wait 0.5";
		Assert.Equal(new Vector3(0, 1, -10), camera.transform.position);
		Assert.Equal(1f, camera.GetComponent<CameraFader>().intensity);

		QualityManager q = quality();
		q.ChangeQuality(GameQuality.Low);
		Assert.Equal(GameQuality.Lowest, q.GetNextQuality());
		Assert.Equal(new[] { 720, 1280 }, new[] { Screen.width, Screen.height });
		q.ChangeQuality(GameQuality.Best);
		Screen.SetResolution(1080, 2340, true);
		yield return "wait 0.1";
		Assert.Equal(new[] { 11.7f, 11.7f }, cameras().Select(c => (float)Math.Round(c.orthographicSize, 3)));
		Screen.SetResolution(1080, 1920, true);
	}

	// Job 25: the calls the game offers to other code.
	[Fact]
	public void CallsForOtherCode()
	{
		GameObject holder = new GameObject("Calls");
		holder.SetActive(false);
		EffectManager effects = holder.AddComponent<EffectManager>();
		effects.effectPrefabs = new[] { Build.Prefab<ParticleSystem>("Spark") };
		AdsManager ads = holder.AddComponent<AdsManager>();
		ads.adsMediator = holder.AddComponent<HeyzapMediator>();
		SocialManager social = holder.AddComponent<SocialManager>();
		social.leaderboardDatas = new[] { Build.Asset<LeaderboardData>("Best", l => l.playstoreID = "board") };
		social.playstoreLink = "https://play.example/game";
		holder.SetActive(true);
		string text = Capture(() =>
		{
			ToastMessage.ShowToast("Saved!");
			holder.AddComponent<ShareManager>().ShareMessage("Look at this");
			ads.ShowVideo();
			ads.HideBanner();
			ads.DestroyBanner();
			ads.OpenDebugMode();
			Social.localUser.Authenticate(ok => { });
			social.ReportScore(42);
			social.ShowAchievements();
			social.UnlockAchievements();
			social.RequestReview();
			GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
			social.ReportScore(43);
			effects.PlayEffectInstance("Spark", new Vector3(1, 2, 0));
			effects.PlayEffectInstance("Spark", new Vector3(3, 4, 0));
			Assert.Throws<KeyNotFoundException>(() => effects.PlayEffectInstance("Smoke", Vector3.zero));
		});
		Assert.Contains("[Android] android.widget.Toast.makeText(com.unity3d.player.UnityPlayer.currentActivity.getApplicationContext, java.lang.String, 0)", text);
		Assert.Contains("[MobileNative] ShareMessage(Look at this)", text);
		foreach (string call in new[] { "HZVideoAd.Show()", "HZBannerAd.Hide()", "HZBannerAd.Destroy()", "ShowMediationTestSuite()" })
			Assert.Contains("[Heyzap] " + call, text);
		Assert.Contains("[Social] ReportScore(42, board)\n[SocialManager] Report hiscore succeed.", text);
		Assert.Contains("[SocialManager] Show Achievements.", text);
		Assert.Contains("[SocialManager] Achievement unlocked.", text);
		Assert.Contains("[Application] OpenURL https://play.example/game", text);
		Assert.Contains("[SocialManager] Failed to report score. not authenticated.", text);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<ParticleSystem>(), p => p.name == "Spark(Clone)" && p.transform.position == new Vector3(3, 4, 0));
		UnityEngine.Object.Destroy(holder);

		Assert.True(new TypeReferences.ClassExtendsAttribute(typeof(PlayerDataBase)).IsConstraintSatisfied(typeof(PlayerData)));
		Assert.False(new TypeReferences.ClassExtendsAttribute(typeof(PlayerDataBase)).IsConstraintSatisfied(typeof(PlayerDataBase)));
		Assert.True(new TypeReferences.ClassImplementsAttribute(typeof(UnityEngine.Purchasing.IStoreListener)).IsConstraintSatisfied(typeof(PurchaseManager)));
		Assert.False(new TypeReferences.ClassImplementsAttribute(typeof(UnityEngine.Purchasing.IStoreListener)).IsConstraintSatisfied(null));
		Assert.True(GooglePlayGames.BasicApi.CommonTypesUtil.StatusIsSuccess(GooglePlayGames.BasicApi.ResponseStatus.SuccessWithStale));
		Assert.False(GooglePlayGames.BasicApi.CommonTypesUtil.StatusIsSuccess(GooglePlayGames.BasicApi.ResponseStatus.Timeout));
	}

	// Job 15 with a paid store (only tests set it): no-ads, coin and snake packs, remote validation and its errors; job 18's reset.
	[Fact]
	public void PaidStoreBuysNoadsCoinsAndPacksWithRemoteValidation()
	{
		FieldInfo paid = typeof(UnityEngine.Purchasing.UnityPurchasing).GetField("paid", BindingFlags.NonPublic | BindingFlags.Static);
		string text;
		using (Verifier verifier = new Verifier())
			try
			{
				paid.SetValue(null, true);
				SceneManager.Register("PaidMain", () =>
				{
					MainScene.Create();
					PurchaseManager pm = UnityEngine.Object.FindObjectOfType<PurchaseManager>();
					pm.remoteValidationAndroid = true;
					pm.verifyUrlAndroid = verifier.Url;
				});
				text = InProcess.Run("PaidMain", Paid(verifier));
			}
			finally { paid.SetValue(null, false); }
		Assert.DoesNotContain("Exception", text);
	}

	static IEnumerable<string> Paid(Verifier verifier)
	{
		yield return "wait 5";
		GameController gc = GameController.Instance;
		string prefs = Path.Combine(Application.persistentDataPath, "prefs.json");

		// Job 14, what the screens never show: the settings button (the sound button sits in its place) and restore on Android.
		ButtonHolder h = gc.ui.homeUI.buttonHolder;
		Assert.False(h.settingButton.gameObject.activeSelf);
		h.settingButton.gameObject.SetActive(true);
		yield return "click homeUI/buttonHolder/settingButton";
		Assert.True(h.SettingOpen);
		yield return "click homeUI/buttonHolder/hapticButton";
		Assert.False(gc.Data.haptic);
		Assert.Contains("\\u0022haptic\\u0022:false", File.ReadAllText(prefs));
		yield return "click homeUI/buttonHolder/settingButton";
		Assert.False(h.hapticButton.gameObject.activeSelf);
		gc.purchaseManager.RestorePurchases();
		Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = Android", InProcess.Log.ToString());

		// Job 19: a language change refreshes texts and fonts, the title follows; an empty text falls back to English.
		TMPro.TextMeshProUGUI label = gc.ui.homeUI.playButton.GetComponentInChildren<TMPro.TextMeshProUGUI>();
		gc.Language = GameLanguage.English;
		gc.Language = GameTextUtils.GetNextLanguage();
		yield return "wait 0.1";
		Assert.Equal("플레이", label.text);
		Assert.Equal("KoreanFont", label.font.name);
		gc.Language = GameLanguage.ChineseSimplified;
		yield return "wait 0.1";
		Assert.Equal("Play", label.text);
		Assert.Equal("ChineseSimplifiedFont", label.font.name);
		Assert.True(gc.ui.homeUI.titleChineseSimplified.gameObject.activeSelf);
		Assert.False(gc.ui.homeUI.title.gameObject.activeSelf);
		gc.Language = GameLanguage.Arabic;
		Assert.Equal(GameLanguage.English, GameTextUtils.GetNextLanguage());
		gc.Language = GameLanguage.English;
		verifier.Answers.Enqueue((200, "{\"valid\":true,\"status\":0,\"message\":\"ok\"}"));
		yield return "click homeUI/noadsButton";
		yield return "wait 1";
		Assert.Contains("productId=snakebs_noads", verifier.Forms[0]);
		Assert.Contains("receipt={\"data\":{", verifier.Forms[0]);
		Assert.True((bool)gc.Data.noads);
		Assert.Contains("[Heyzap] HZBannerAd.Destroy()", InProcess.Log.ToString());

		// The receipt server fails, then refuses the receipt: no coins either time, and the game goes on.
		verifier.Answers.Enqueue((500, "down"));
		verifier.Answers.Enqueue((200, "{\"valid\":false,\"status\":21003,\"message\":\"not authentic\"}"));
		foreach (string s in new[] { "click shopButton", "wait 1", "click shopUI/specialButton", "wait 1", "click special/coinButton1", "wait 1.5", "click special/coinButton1", "wait 1.5" })
			yield return s;
		Assert.Equal(3, verifier.Forms.Count);
		Assert.Equal(0, gc.Coin);
		Assert.Contains("OnVerifyError : 4000 >> can't connect host.", InProcess.Log.ToString());
		Assert.Contains("OnVerifyError : 21003 >> not authentic", InProcess.Log.ToString());

		// Without remote validation: a coin pack and a snake pack.
		gc.purchaseManager.remoteValidationAndroid = false;
		foreach (string s in new[] { "click special/coinButton0", "wait 1.5", "click special/snakePackButton2", "wait 1.5" })
			yield return s;
		Assert.Equal(500, gc.Coin);
		Assert.True((bool)gc.Data.snakePack2Purchased);
		Assert.Equal(2, gc.Data.shootPowerUpgrade);
		Assert.Equal(5, (int)gc.Data.itemDurationUpgrade);
		Assert.False(gc.ui.shopUI.shopCategoryHolder.special.snakePackButton2.gameObject.activeSelf);
		Assert.All(gc.ui.shopUI.shopCategoryHolder.GetShopCategory(3).skinItems.Skip(8), s => Assert.True(s.gameObject.activeSelf));
		Assert.Equal(3, verifier.Forms.Count);

		// Job 18: the reset gives a new player's data and saves it.
		gc.dataManager.ResetPlayerData();
		Assert.False((bool)gc.Data.noads);
		Assert.Equal(0, gc.Data.coin);
		Assert.Contains("\\u0022noads\\u0022:{\\u0022value\\u0022:false}", File.ReadAllText(prefs));
	}
}
