/*
 * Data asset holding the list of challenges, each with a start level, a goal level and a coin
 * reward. bonusPrice sums the two price parts, so a default of 100 and an extra of 50 give 150.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "ChallengeData", menuName = "Data/ChallengeData")]
public class ChallengeData : ScriptableObject
{
    public ChallengeDataItem[] items;
}

[System.Serializable]
public class ChallengeDataItem
{
    public int index;
    public int startLevel;
    public int goalLevel;
    
    public int defaultBonusPrice;
    public int extraBonusPrice;

    public int bonusPrice
    {
        get
        {
            return defaultBonusPrice + extraBonusPrice;
        }
    }
}
