/*
 * Holds inspector references to every game UI panel, from the play, pause and result screens to
 * the shop, popups and coin displays, on top of UIBase.
 */
using UnityEngine;

public class UI : UIBase
{
	[Header("UI Components")]
	public PlayUI playUI;

	public QuickItemUI quickItemUI;

	public ContinueUI continueUI;

	public ResultUI resultUI;

	public HomeUI homeUI;

	public ShopUI shopUI;

	public LabUI labUI;

	public ChallengeUI challengeUI;

	public ChallengeIconUI challengeIconUI;
	
	public DailyRewardUI dailyRewardUI;

	public SkinPopupUI skinPopupUI;

	public ChallengeUnlockUI challengeUnlockUI;

	public BarUnlockUI barUnlockUI;
	
	public CoinReceiverUI coinReceiverUI;
	
	public CoinUI coinUI;
	
	public InfoUI infoUI;

	public PauseUI pauseUI;
}
