// The builder of the Main scene: the game controller and its managers, the camera, the world, the UI,
// the commands, the prefabs and the data assets, wired field by field as the scene file would hold them.
using System;
using System.Linq;
using TypeReferences;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public static class MainScene
{
	static readonly string[] sounds = { "Beep", "Brick", "Click", "Coin", "Coins", "Count", "Die", "Item", "LevelUp", "Roll", "Shoot", "Succeed", "Swipe", "Unlock", "Upgrade" };
	static readonly string[] effects = { "Coin", "Destroy", "Die", "Sparkling", "Upgrade" };

	static GameTextSet Text(string english, string korean)
	{
		return Build.Asset<GameTextSet>(english, t => { t.English = english; t.Korean = korean; });
	}

	static ProductData Product(string id, string type, int value)
	{
		return Build.Asset<ProductData>(id, p => { p.name = id; p.playstoreID = p.appstoreID = id; p.type = type; p.value = value; });
	}

	// A helper script that sits on a button's own object, as SoundButton or ShopButton do.
	static T On<T>(UIButton button) where T : MonoBehaviour
	{
		if (button.GetComponent<Image>() == null) button.gameObject.AddComponent<Image>();
		T c = button.gameObject.AddComponent<T>();
		typeof(T).GetField("uiButton").SetValue(c, button);
		return Build.Fill(c);
	}

	static void Holder(ButtonHolder h)
	{
		foreach (UIButton b in new[] { h.homeButton, h.facebookButton, h.weiboButton, h.settingButton, h.hapticButton, h.soundButton, h.shopButton, h.leaderboardButton, h.restoreButton, h.freeGiftButton })
			if (b.GetComponent<Image>() == null) b.gameObject.AddComponent<Image>();
		On<SoundButton>(h.soundButton);
		On<HapticButton>(h.hapticButton);
		On<ShopButton>(h.shopButton);
		On<FreeGiftButton>(h.freeGiftButton);
	}

	public static void Create()
	{
		Build.Begin();
		// Data assets
		BalanceData balance = Build.Asset<BalanceData>("BalanceData", b => b.dailyRewardsCoin = new[] { 50, 100, 150, 200, 0 });
		ChallengeData challenges = Build.Asset<ChallengeData>("ChallengeData", c => c.items = Enumerable.Range(0, 10).Select(i =>
			new ChallengeDataItem { index = i + 1, startLevel = 1 + i * 2, goalLevel = 5 + i * 3, defaultBonusPrice = 50 + i * 10, extraBonusPrice = i % 3 == 0 ? 30 : 0 }).ToArray());
		SkinData[] skins = new SkinData[64];
		for (int i = 0; i < 64; i++)
		{
			int n = i;
			skins[i] = Build.Asset<SkinData>(n < 48 ? "Skin" + n : "Pack" + (n - 48), s =>
			{
				s.id = s.name;
				s.tier = (SkinTier)(n / 16);
				s.headSprite = s.largeSprite = Build.Blank;
				s.bodySprites = new[] { Build.Blank, Build.Blank };
				s.skinColor = Color.Lerp(Color.red, Color.blue, n / 63f);
			});
		}
		BarData[] bars = Enumerable.Range(0, 8).Select(i => Build.Asset<BarData>("Bar" + i, b => { b.sprite = Build.Blank; b.score = i * 50; })).ToArray();
		ProductData[] products =
		{
			Product("snakebs_noads", "noads", 0), Product("snakebs_coin_1", "coin", 500), Product("snakebs_coin_2", "coin", 1200),
			Product("snakebs_coin_3", "coin", 2500), Product("snakebs_coin_4", "coin", 6000),
			Product("snakebs_pack_1", "snakepack", 0), Product("snakebs_pack_2", "snakepack", 1), Product("snakebs_pack_3", "snakepack", 2)
		};
		products[0].productType = UnityEngine.Purchasing.ProductType.NonConsumable;
		for (int i = 5; i < 8; i++) products[i].productType = UnityEngine.Purchasing.ProductType.NonConsumable;
		GameFontData fonts = Build.Asset<GameFontData>("GameFontData", f =>
		{
			foreach (System.Reflection.FieldInfo field in typeof(GameFontData).GetFields().Where(x => x.FieldType == typeof(TMP_FontAsset)))
				field.SetValue(f, Build.Asset<TMP_FontAsset>(field.Name + "Font"));
		});

		// The controller and its managers
		DataManager data = Build.Add<DataManager>((Transform)null, "DataManager");
		data.playerDataType = new ClassTypeReference(typeof(PlayerData));
		GameController gc = new GameObject("GameController").AddComponent<GameController>();
		gc.dataManager = data;
		gc.balanceData = balance;
		gc.challengeData = challenges;
		gc.skinDatas = skins;
		gc.barDatas = bars;
		gc.hitMaterial = new Material(Shader.Find("Sprites/Default"));
		gc.soundManager = Build.Add<SoundManager>(gc, "SoundManager");
		gc.soundManager.soundClipSources = sounds.Select(n => AudioClip.Create(n, 4410, 1, 44100, false)).ToArray();
		gc.adsManager = Build.Add<AdsManager>(gc, "AdsManager");
		gc.adsManager.adsMediator = gc.adsManager.gameObject.AddComponent<HeyzapMediator>();
		gc.purchaseManager = Build.Add<PurchaseManager>(gc, "PurchaseManager");
		gc.purchaseManager.productDatas = products;
		gc.socialManager = Build.Add<SocialManager>(gc, "SocialManager");
		gc.socialManager.leaderboardDatas = new[] { Build.Asset<LeaderboardData>("BestScore", l => { l.name = "BestScore"; l.playstoreID = "leaderboard_best_score"; }) };
		gc.socialManager.achievementDatas = new AchievementData[0];
		gc.socialManager.facebookLink = "https://www.facebook.com/";
		gc.socialManager.weiboLink = "https://weibo.com/";
		gc.socialManager.playstoreLink = "https://play.google.com/store/apps/details?id=" + Application.identifier;
		gc.effectManager = Build.Add<EffectManager>(gc, "EffectManager");
		gc.effectManager.effectPrefabs = effects.Select(n => Build.Prefab<ParticleSystem>(n, p => p.SetStopAction(ParticleSystemStopAction.Destroy))).ToArray();
		gc.shareManager = Build.Add<ShareManager>(gc, "ShareManager");
		Build.Add<QualityManager>(gc, "QualityManager").qualityDatas = Enum.GetValues(typeof(GameQuality)).Cast<GameQuality>().Select(q =>
			Build.Asset<QualityDataBase>(q.ToString(), d => { d.quality = q; d.resolution = 1920 - 320 * (int)q; d.forceResolution = q != GameQuality.Best; })).ToArray();

		// The camera and its post effects
		Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		camera.orthographicSize = 9.6f;
		gc.gameCamera = camera.gameObject.AddComponent<GameCamera>();
		camera.gameObject.AddComponent<OrthoCameraFitter>();
		Build.Share(camera.gameObject.AddComponent<CameraFader>());
		camera.gameObject.AddComponent<CameraBlur>();
		Build.Fill(camera.gameObject.AddComponent<CameraOverlay>());
		camera.gameObject.AddComponent<DepthFader>();
		camera.gameObject.AddComponent<DepthFog>();

		// The world: bar, blocks, dead zone
		GameObject snakePart = Build.Prefab<SnakePart>("SnakePart").gameObject;
		snakePart.GetComponent<SnakePart>().holder.gameObject.AddComponent<SpriteRenderer>();
		gc.snakePrefab = Build.Prefab<Snake>("Snake", s => { s.snakePartPrefab = snakePart; s.holder.gameObject.AddComponent<SpriteRenderer>(); s.levelText.text = "1"; });
		gc.snakePrefab.AddComponent<Rigidbody2D>();
		gc.snakePrefab.AddComponent<CircleCollider2D>();
		gc.bar = Build.Share(Build.Add<Bar>((Transform)null, "Bar"));
		gc.bar.transform.position = new Vector3(0, -6.5f, 0);
		gc.bar.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		Build.Share(Build.Add<BarController>((Transform)null, "BarController"));
		BlockColorData colors = Build.Asset<BlockColorData>("BlockColorData", c => c.colors = new[] { Color.green, Color.yellow, Color.red, Color.blue });
		gc.blockHolder = Build.Add<BlockHolder>((Transform)null, "BlockHolder");
		gc.blockHolder.blockPrefab = Build.Prefab<Block>("Block", b => b.blockColorData = colors);
		gc.blockHolder.octaBlockPrefab = Build.Prefab<Block>("OctaBlock", b => { b.blockColorData = colors; b.blockType = Block.BlockType.OctaBlock; });
		gc.blockHolder.stoneBlockPrefab = Build.Prefab<StoneBlock>("StoneBlock");
		gc.blockHolder.coinPrefab = Build.Prefab<Coin>("Coin");
		gc.blockHolder.upgradePrefab = Build.Prefab<Upgrade>("Upgrade");
		foreach (GameObject p in new[] { gc.blockHolder.blockPrefab, gc.blockHolder.octaBlockPrefab, gc.blockHolder.stoneBlockPrefab }) p.AddComponent<BoxCollider2D>();
		gc.blockHolder.coinPrefab.AddComponent<CircleCollider2D>().isTrigger = true;
		gc.blockHolder.upgradePrefab.AddComponent<CircleCollider2D>().isTrigger = true;
		gc.itemPrefab = Build.Prefab<Item>("Item");
		gc.itemPrefab.AddComponent<CircleCollider2D>().isTrigger = true;
		GameObject deadzone = Build.Add<Deadzone>((Transform)null, "Deadzone").gameObject;
		deadzone.transform.position = new Vector3(0, -9.6f, 0);
		deadzone.AddComponent<BoxCollider2D>().isTrigger = true;

		// The UI
		Transform canvas = new GameObject("Canvas", typeof(Canvas)).transform;
		UI ui = gc.ui = Build.Add<UI>(canvas, "UI");
		ui.playUI.goalText = Text("Goal", "목표");
		ui.playUI.successText = Text("Success", "성공");
		ui.playUI.stageGameTextData = Text("Stage", "스테이지");
		ui.playUI.gameFontData = fonts;
		ui.coinUI.receivedCoinText.gameObject.AddComponent<CanvasGroup>();
		// The hand and the continue button take taps on their own objects.
		ui.playUI.quickHand.button = ui.playUI.quickHand.gameObject.AddComponent<Button>();
		ui.continueUI.continueButton.uiButton = ui.continueUI.continueButton.gameObject.AddComponent<UIButton>();
		Holder(ui.homeUI.buttonHolder);
		Holder(ui.resultUI.buttonHolder);
		TextMeshProUGUI play = Build.Add<TextMeshProUGUI>(ui.homeUI.playButton, "Label");
		Build.Fill(play.gameObject.AddComponent<GameTextComponent>()).gameTextSet = Text("Play", "플레이");
		play.gameObject.AddComponent<GameFontComponent>().gameFontData = fonts;
		ui.dailyRewardUI.rewardItems = Enumerable.Range(0, 5).Select(i => Build.Add<RewardItem>(ui.dailyRewardUI.holder, "Reward" + i)).ToArray();
		ui.coinReceiverUI.coins = Enumerable.Range(0, 5).Select(i => Build.Add<Image>(ui.coinReceiverUI, "Coin" + i).gameObject.AddComponent<CoinReceiverCoin>()).ToArray();
		Button[] quick = { ui.quickItemUI.barModeButton, ui.quickItemUI.feverModeButton, ui.quickItemUI.shootModeButton, ui.quickItemUI.snakeItemButton };
		for (int i = 0; i < quick.Length; i++)
		{
			QuickItemButton q = quick[i].gameObject.AddComponent<QuickItemButton>();
			q.button = quick[i];
			q.itemType = (Item.ItemType)i;
			Build.Fill(q);
		}
		ShopCategoryHolder shop = ui.shopUI.shopCategoryHolder;
		GameObject skinItem = Build.Prefab<SkinItem>("SkinItem");
		skinItem.AddComponent<Image>();
		shop.ShopCategoryPrefab = Build.Prefab<ShopCategory>("ShopCategory", c => c.skinItemPrefab = skinItem);
		shop.swipeController.transform.SetParent(shop.transform.parent, false);
		shop.transform.SetParent(shop.swipeController.transform, false);
		shop.tierIndicator.tierObjectSets = Enumerable.Range(0, 4).Select(i => new TierObjectSet { skinTier = (SkinTier)i, tierObject = Build.Child(shop.tierIndicator, "Tier" + (i + 1)) }).ToArray();
		Special special = shop.special;
		SnakePackButton[] packs = { special.snakePackButton0, special.snakePackButton1, special.snakePackButton2 };
		for (int i = 0; i < 3; i++) { packs[i].productData = products[5 + i]; packs[i].index = i; packs[i].snakeModels = new System.Collections.Generic.List<SnakeModel>(); }
		CoinButton[] coins = { special.coinButton0, special.coinButton1, special.coinButton2, special.coinButton3 };
		for (int i = 0; i < 4; i++) coins[i].productData = products[1 + i];
		ui.labUI.barSelector.barItemPrefab = Build.Prefab<BarItem>("BarItem");
		ui.challengeUI.challengeItemHolder.challengeItemPrefab = Build.Prefab<ChallengeItem>("ChallengeItem", c => c.extraBonusText.transform.SetParent(c.extraBonus.transform, false));

		// A component for every command
		GameObject commands = new GameObject("Commands");
		foreach (Type t in typeof(GameController).Assembly.GetTypes().Where(t => t.Namespace == null && !t.IsAbstract && typeof(MonoBehaviour).IsAssignableFrom(t)
			&& (t.Name.StartsWith("Do") || t.Name.StartsWith("On"))).OrderBy(t => t.Name))
			commands.AddComponent(t);
	}
}
