// Jobs 14-21 and 25: settings and links, purchases, back key, pause, saved data, languages, quality, camera, and the calls for other code.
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
	// Feeds Player.Run the commands an iterator yields; the code between two yields checks the game.
	class Steps : TextReader
	{
		readonly IEnumerator<string> e;
		public Steps(IEnumerable<string> steps) { e = steps.GetEnumerator(); }
		public override string ReadLine() { return e.MoveNext() ? e.Current : null; }
	}

	// A receipt server on this machine: answers each POST with the next (status, body) and keeps the posted forms.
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
					while (true)
					{
						HttpListenerContext c = http.GetContext();
						Forms.Add(WebUtility.UrlDecode(new StreamReader(c.Request.InputStream).ReadToEnd()));
						(int code, string body) = Answers.Dequeue();
						c.Response.StatusCode = code;
						c.Response.OutputStream.Write(Encoding.UTF8.GetBytes(body));
						c.Response.Close();
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
		}

		public void Dispose() { http.Close(); }
	}

	// Job 15 with a paid store (only a test may set it): no-ads, coin and snake packs; remote receipt validation and its errors; job 18's reset.
	[Fact]
	public void PaidStoreBuysNoadsCoinsAndPacksWithRemoteValidation()
	{
		FieldInfo paid = typeof(UnityEngine.Purchasing.UnityPurchasing).GetField("paid", BindingFlags.NonPublic | BindingFlags.Static);
		TextWriter console = Console.Out, errors = Console.Error;
		StringWriter log = new StringWriter(), err = new StringWriter();
		using (Verifier verifier = new Verifier())
			try
			{
				Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("game-").FullName);
				paid.SetValue(null, true);
				Console.SetOut(log);
				Console.SetError(err);
				SceneManager.Register("PaidMain", () =>
				{
					MainScene.Create();
					PurchaseManager pm = UnityEngine.Object.FindObjectOfType<PurchaseManager>();
					pm.remoteValidationAndroid = true;
					pm.verifyUrlAndroid = verifier.Url;
				});
				Player.Run("PaidMain", new Steps(Paid(verifier, log, err)));
			}
			finally
			{
				paid.SetValue(null, false);
				Console.SetOut(console);
				Console.SetError(errors);
			}
		Assert.DoesNotContain("Exception", err.ToString());
	}

	static IEnumerable<string> Paid(Verifier verifier, StringWriter log, StringWriter err)
	{
		yield return "wait 5";
		GameController gc = GameController.Instance;
		verifier.Answers.Enqueue((200, "{\"valid\":true,\"status\":0,\"message\":\"ok\"}"));
		yield return "click homeUI/noadsButton";
		yield return "wait 1";
		Assert.Contains("productId=snakebs_noads", verifier.Forms[0]);
		Assert.Contains("receipt={\"data\":{", verifier.Forms[0]);
		Assert.True((bool)gc.Data.noads);
		Assert.Contains("[Heyzap] HZBannerAd.Destroy()", log.ToString());

		// The receipt server fails, then refuses the receipt: no coins either time, and the game goes on.
		verifier.Answers.Enqueue((500, "down"));
		verifier.Answers.Enqueue((200, "{\"valid\":false,\"status\":21003,\"message\":\"not authentic\"}"));
		foreach (string s in new[] { "click shopButton", "wait 1", "click shopUI/specialButton", "wait 1", "click special/coinButton1", "wait 1.5", "click special/coinButton1", "wait 1.5" })
			yield return s;
		Assert.Equal(3, verifier.Forms.Count);
		Assert.Equal(0, gc.Coin);
		Assert.Contains("OnVerifyError : 4000 >> can't connect host.", err.ToString());
		Assert.Contains("OnVerifyError : 21003 >> not authentic", err.ToString());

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

		// With no-ads a coin pick-up gives 4.
		foreach (string s in new[] { "click shopUI/backButton", "wait 1", "click playButton", "wait 4" })
			yield return s;
		UnityEngine.Object.Instantiate(gc.blockHolder.coinPrefab).transform.position = new Vector3(0, 2, 0);
		yield return "hit Snake(Clone) Coin(Clone)";
		Assert.Equal(504, gc.Coin);

		// Job 18: the reset gives a new player's data and saves it.
		gc.dataManager.ResetPlayerData();
		Assert.False((bool)gc.Data.noads);
		Assert.Equal(0, gc.Data.coin);
		Assert.Contains("\\u0022noads\\u0022:{\\u0022value\\u0022:false}", File.ReadAllText(Path.Combine(Application.persistentDataPath, "prefs.json")));
	}
}
