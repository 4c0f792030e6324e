/*
 * Holds the game's tunable numbers in a ScriptableObject asset made from the Data/BalanceData
 * menu; Header attributes only group the fields in the inspector. Snake reads the speed and level
 * fields through GameController.Instance.balanceData.
 */
using UnityEngine;

[CreateAssetMenu( fileName = "BalanceData", menuName = "Data/BalanceData" )]
public class BalanceData : ScriptableObject
{
    public int defaultBlockColsAmount = 2;

    [Header( "Bar" )]
    public float barWideRatio = 2;

    [Header( "Block Odds" )]
    public float octaBlockOdds = 0.3f;

    public float itemOdds = 0.3f;
    public float stoneBlockOdds = 0.2f;
    public float stoneBlockChallengeOdds = 0.25f;
    
    [Header( "Block" )]
    public float scrollInterval = 10f;
    
    public float scrollIntervalMultiplier = 1.01f;
    public float initialMaximumBlockLevelMultiplier = 2;
    public float MaximumBlockLevelMultiplier = 1.014f;

    [Header("Snake")]
    public int initialLevel = 1;
    /// <summary>
    /// Snake.Level clamps any requested level to this value, so no parts are added beyond it.
    /// </summary>
    public int maximumLevel = 50;
    public float initialSpeed = 8;
    public float maximumSpeed = 16f;
    /// <summary>
    /// Speed is initialSpeed times this ratio to the power of the level, capped by maximumSpeed;
    /// with 8 and 1.02 the cap of 16 is reached near level 35.
    /// </summary>
    public float additionalSpeedRatio = 1.02f;

    [Header( "Item" )] 
    public float barItemDuration = 20;
    public float feverItemDuration = 15;
    public float shootItemDuration = 15;

    [Header( "Upgrade" )]
    public float barSizeUpgrade = 0.04f;
    public int barSizeUpgradeBasePrice = 100;
    public int barSizeUpgradePrice = 50;
    public int missileUpgrade = 6;
    public int missileUpgradePrice = 100;
    public int missileUpgradeBasePrice;
    
    [Header( "Economy" )] 
    public int quickItemPrice = 30;
    public int adRewardCoin = 40;
    public int shopAdRewardCoin = 20;
    public int dailyRewardAdCoin = 150;
    public int skinPriceTier1 = 200;
    public int skinPriceTier2 = 300;
    public int skinPriceTier3 = 400;
    public int freeGiftCoin = 50;

    public int[] dailyRewardsCoin = new int[5];
}
