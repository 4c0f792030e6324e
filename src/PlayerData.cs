/*
 * Serializable base save data with language, sound, haptic and play dates; PlayerDataExample adds
 * a coin count.
 */
using UnityEngine;
using TypeReferences;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class PlayerDataBase
{
	[Header("Language")]
	public GameLanguage language;

	[Header("Game Setting")]
	public bool sound = true;
	public bool haptic = true;
	public ObscuredBool hasLanguageChanged = false;

	[Header("Play Time")]
	public string firstPlayedDate = string.Empty;
	public string lastPlayedDate = string.Empty;
}

public class PlayerDataExample : PlayerDataBase
{
	public int coin;
}
