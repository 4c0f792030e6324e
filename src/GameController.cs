using System.Collections.Generic;
using UnityEngine;

[DefaultExecutionOrder(100)]
public class GameController : GameControllerBase
{
    public static new GameController Instance { get { return (GameController)GameControllerBase.Instance; } }

    public UI ui;
    public BalanceData balanceData;
    public SoundManager soundManager;
    public AdsManager adsManager;
    public SocialManager socialManager;
    public PurchaseManager purchaseManager;
    public EffectManager effectManager;
    public ShareManager shareManager;
    public GameCamera gameCamera;
    public Bar bar;
    public BlockHolder blockHolder;
    public ChallengeData challengeData;
    public Material hitMaterial;
    public GameObject itemPrefab;
    public GameObject snakePrefab;
    public BarData[] barDatas;
    public SkinData[] skinDatas;

    [System.NonSerialized] public GameState currentState;
    [System.NonSerialized] public GameMode currentMode;
    [System.NonSerialized] public ChallengeDataItem challengeDataItem;
    [System.NonSerialized] public float adsCounter;
    [System.NonSerialized] public bool continued;
    [System.NonSerialized] public int lastLevel = 1;
    [System.NonSerialized] public List<Snake> snakes = new List<Snake>();
    [System.NonSerialized] public int BreakedBlock;

    int score;

    public PlayerData Data => dataManager.GetPlayerData<PlayerData>();

    public float ElapsedTime { get; private set; }
    public int EarnedCoin { get; private set; }

    protected override void Start()
    {
        ui.coinUI.CurrentCoin = Coin;
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
        if (currentState == GameState.Playing)
            ElapsedTime += Time.deltaTime;
    }

    public int Coin
    {
        get { return Data.coin; }
        set
        {
            if (value > Data.coin && currentState == GameState.Playing)
                EarnedCoin += value - Data.coin;
            Data.coin = value;
            ui.coinUI.SetCoin(value);
            ui.playUI.SetCoin(value);
        }
    }

    public int Score
    {
        get { return score; }
        set
        {
            bool raised = value > score;
            score = value;
            ui.playUI.SetScore(value);
            if (!raised) return;
            for (int i = 0; i < barDatas.Length; i++)
            {
                if (Data.barUnlocked[i] || value < barDatas[i].score) continue;
                Data.barUnlocked[i] = true;
                List<BarItem> items = ui.labUI.barSelector.barItems;
                if (i < items.Count) ui.barUnlockUI.Show(items[i]);
                break;
            }
        }
    }

    public int SnakeLevel
    {
        get { return PrimarySnake != null ? PrimarySnake.Level : lastLevel; }
        set
        {
            if (PrimarySnake == null) return;
            PrimarySnake.Level = value;
            lastLevel = PrimarySnake.Level;
            ui.playUI.SetLevel(lastLevel);
        }
    }

    public Snake PrimarySnake => snakes.Count > 0 ? snakes[0] : null;

    public SkinData CurrentSkinData
    {
        get
        {
            foreach (SkinData skinData in skinDatas)
                if (skinData.id == Data.currentSkin) return skinData;
            return skinDatas[0];
        }
    }

    public SkinTier CurrentSkinTier => CurrentSkinData.tier;

    public float timeScale { get { return Time.timeScale; } set { Time.timeScale = value; } }

    public bool Haptic { get { return Data.haptic; } set { Data.haptic = value; dataManager.SavePlayerData(); } }

    public void Reset()
    {
        score = 0;
        BreakedBlock = 0;
        ElapsedTime = 0;
        EarnedCoin = 0;
        continued = false;
        lastLevel = balanceData.initialLevel;
        DestroySnakes();
    }

    void DestroySnakes()
    {
        foreach (Snake snake in snakes)
            if (snake != null) Destroy(snake.gameObject);
        snakes = new List<Snake>();
    }

    public void ResetSnake()
    {
        DestroySnakes();
        CreateSnake();
    }

    public void CreateSnake()
    {
        Snake snake = Instantiate(snakePrefab).GetComponent<Snake>();
        snake.Initialize(CurrentSkinData);
        snake.SetPosition(bar.transform.position);
        snake.transform.SetParent(bar.transform);
        snakes = new List<Snake> { snake };
    }

    public void AddSnake(SkinData skinData)
    {
        Snake snake = Instantiate(snakePrefab).GetComponent<Snake>();
        snake.Initialize(skinData);
        snake.SetPosition(PrimarySnake.transform.position);
        snake.Level = SnakeLevel;
        snake.Status = Snake.SnakeStatus.Active;
        snake.Velocity = new Vector2(Random.Range(-1f, 1f), 1f);
        snakes.Add(snake);
    }

    public SkinData GetRandomSkinData()
    {
        return skinDatas[Random.Range(0, skinDatas.Length)];
    }

    public SkinData[] GetSkinDatasByTier(SkinTier tier)
    {
        List<SkinData> result = new List<SkinData>();
        foreach (string id in Data.unlockedSkins[(int)tier].ids)
            foreach (SkinData skinData in skinDatas)
                if (skinData.id == id) result.Add(skinData);
        return result.ToArray();
    }

    public SkinData[] GetLockedSkinDatas()
    {
        if (ui.shopUI.Visible) return GetLockedSkinDatas(ui.shopUI.CurrentTier);
        SkinData[] locked = new SkinData[0];
        for (SkinTier tier = SkinTier.Tier1; tier < SkinTier.Tier4 && locked.Length == 0; tier++)
            locked = GetLockedSkinDatas(tier);
        // With the three tiers all unlocked, a roll goes through the owned skins.
        return locked.Length > 0 ? locked : System.Array.FindAll(skinDatas, skinData => skinData.tier < SkinTier.Tier4);
    }

    SkinData[] GetLockedSkinDatas(SkinTier tier)
    {
        List<SkinData> result = new List<SkinData>();
        foreach (SkinData skinData in skinDatas)
            if (skinData.tier == tier && !Data.unlockedSkins.Exists(list => list.ids.Contains(skinData.id)))
                result.Add(skinData);
        return result.ToArray();
    }

    public void HideAds()
    {
        adsManager.DestroyBanner();
    }

    public bool IsItemMode()
    {
        return bar.Size > (float)Data.barSize || bar.ShootMode || snakes.Exists(snake => snake.FeverMode);
    }
}
