/*
 * Ids of the unlocked skins of one tier, wrapped in a class so that JsonUtility can save a list of them.
 */
using System.Collections.Generic;

[System.Serializable]
public class UnlockedSkinList
{
	public List<string> ids = new List<string>();

	public int Count
	{
		get { return ids.Count; }
	}

	public void Add(string id)
	{
		ids.Add(id);
	}
}
