/*
 * The saved progress of this game. Field initialisers are what a new player starts with: the free
 * skin "Skin0" unlocked and selected, the first bar unlocked, no coins.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class PlayerData : PlayerDataBase
{
	private const string STARTING_SKIN = "Skin0";

	public int coin;
	public ObscuredInt bestScore = 0;
	public ObscuredInt playCount = 0;
	public ObscuredInt challengeCleared = 0;
	public ObscuredBool challengeUnlocked = false;
	public ObscuredBool rateShowed = false;

	public string currentSkin = STARTING_SKIN;
	public List<UnlockedSkinList> unlockedSkins = new List<UnlockedSkinList> {
		new UnlockedSkinList { ids = new List<string> { STARTING_SKIN } },
		new UnlockedSkinList(),
		new UnlockedSkinList()
	};

	public bool[] barUnlocked = new bool[8] { true, false, false, false, false, false, false, false };
	public int currentBarIndex;
	public ObscuredFloat barSize = 1f;
	public int barLevel;
	public int missileLevel;
	public int missilePerMinute = 30;

	public ObscuredBool noads = false;
	public ObscuredBool snakePack0Purchased = false;
	public ObscuredBool snakePack1Purchased = false;
	public ObscuredBool snakePack2Purchased = false;
	public ObscuredInt itemDurationUpgrade = 0;
	public int shootPowerUpgrade;

	public ObscuredString freeGiftTime = "";
	public ObscuredString[] dailyRewarded = new ObscuredString[5] { "", "", "", "", "" };
}
