/*
 * Shows the badge for one skin tier. ShowTier turns every configured tier object off, then back on
 * only where its tier matches, so duplicate entries for that tier all show.
 */
using UnityEngine;

public class TierIndicator : MonoBehaviour
{
	public TierObjectSet[] tierObjectSets;

	public void ShowTier(SkinTier skinTier)
	{
		for (int i = 0, len = tierObjectSets.Length; i < len; i++)
		{
			TierObjectSet tierObjectSet = tierObjectSets[i];

			tierObjectSet.tierObject.SetActive (false);

			if(tierObjectSet.skinTier == skinTier)
				tierObjectSet.tierObject.SetActive (true);
		}
	}
}

[System.Serializable]
public class TierObjectSet
{
	public SkinTier skinTier;

	public GameObject tierObject;
}
