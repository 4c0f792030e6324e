using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class BlockHolder : MonoBehaviour
{
    public GameObject blockPrefab;
    public GameObject octaBlockPrefab;
    public GameObject stoneBlockPrefab;
    public GameObject coinPrefab;
    public GameObject upgradePrefab;

    public int columns = 7;
    public float spacing = 1.52f;
    public int initialRows = 4;
    public float topY = 8f;
    public float floorY = -5f;
    public float scrollDuration = 0.5f;
    public int maxUpgradeLevel = 3;

    [System.NonSerialized]
    public List<Block> blocks = new List<Block>();

    int level;
    int rowCount;
    float interval;
    float timer;
    bool hitFloor;

    public Transform Y => transform;

    public void Reset(int level)
    {
        DOTween.Kill(transform);
        foreach (Transform child in transform)
            Destroy(child.gameObject);
        blocks.Clear();
        transform.localPosition = new Vector3(transform.localPosition.x, 0f, transform.localPosition.z);

        BalanceData balanceData = GameController.Instance.balanceData;
        this.level = level;
        rowCount = 0;
        interval = balanceData.scrollInterval;
        timer = 0f;
        hitFloor = false;

        for (int i = 0; i < initialRows; i++)
            SpawnRow(topY - i * spacing);
    }

    void Update()
    {
        if (GameController.Instance.currentState != GameState.Playing)
            return;

        if (!hitFloor && blocks.Exists(b => b.gameObject.activeSelf && b.transform.position.y <= floorY))
        {
            hitFloor = true;
            Messenger.Broadcast("OnBlockHitFloor");
            return;
        }

        timer += Time.deltaTime;
        if (timer < interval)
            return;
        timer -= interval;
        interval /= GameController.Instance.balanceData.scrollIntervalMultiplier;

        SpawnRow(topY + spacing);
        transform.DOLocalMoveY(transform.localPosition.y - spacing, scrollDuration).SetEase(Ease.OutSine);
    }

    void SpawnRow(float y)
    {
        BalanceData balanceData = GameController.Instance.balanceData;
        float stoneOdds = GameController.Instance.currentMode == GameMode.Challenge ? balanceData.stoneBlockChallengeOdds : balanceData.stoneBlockOdds;
        float maxLevel = Mathf.Max(level, GameController.Instance.SnakeLevel) * balanceData.initialMaximumBlockLevelMultiplier
            * Mathf.Pow(balanceData.MaximumBlockLevelMultiplier, rowCount);
        rowCount++;

        List<int> free = new List<int>();
        for (int c = 0; c < columns; c++)
            free.Add(c);

        for (int i = 0; i < balanceData.defaultBlockColsAmount && free.Count > 0; i++)
        {
            int column = TakeColumn(free);
            if (Random.value < stoneOdds)
            {
                Place(stoneBlockPrefab, column, y);
                continue;
            }
            Block block = Place(Random.value < balanceData.octaBlockOdds ? octaBlockPrefab : blockPrefab, column, y).GetComponent<Block>();
            block.Life = Random.Range(1, Mathf.CeilToInt(maxLevel) + 1);
            blocks.Add(block);
        }

        if (free.Count > 0 && Random.value < balanceData.itemOdds)
        {
            int column = TakeColumn(free);
            if (Random.value < 0.5f)
                Place(coinPrefab, column, y);
            else
                Place(upgradePrefab, column, y).GetComponent<Upgrade>().Level = Random.Range(1, maxUpgradeLevel + 1);
        }
    }

    int TakeColumn(List<int> free)
    {
        int index = Random.Range(0, free.Count);
        int column = free[index];
        free.RemoveAt(index);
        return column;
    }

    GameObject Place(GameObject prefab, int column, float y)
    {
        GameObject obj = Instantiate(prefab);
        obj.transform.SetParent(transform);
        obj.transform.position = new Vector3((column - (columns - 1) * 0.5f) * spacing, y, 0f);
        return obj;
    }
}
