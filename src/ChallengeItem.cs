/*
 * One button in the challenge grid. Initialize fills in the goal level and total reward from a
 * data item and wires the click to start that challenge. The holder then calls one of the three
 * Make methods to show the item as locked, cleared or active. Each of them shows exactly one
 * status icon, recolours the background and sets whether the button can be clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeItem : UIButton
{
    public Image background;
    public Image lockedIcon;
    public Image clearedIcon;
    public Image activeIcon;
    public TMPro.TextMeshProUGUI levelText;
    public TMPro.TextMeshProUGUI priceText;

    public GameObject extraBonus;
    public TMPro.TextMeshProUGUI extraBonusText;

    public void Initialize(ChallengeDataItem challengeDataItem)
    {
        levelText.text = "x" + challengeDataItem.goalLevel;
        // The price label shows the total of the default and extra parts.
        priceText.text = challengeDataItem.bonusPrice.ToString();

        // The extra-bonus badge appears only for a positive extra price. MakeLocked keeps the
        // badge as set here, while MakeCleared and MakeActive hide it.
        if(challengeDataItem.extraBonusPrice > 0)
        {
            extraBonus.gameObject.SetActive(true);
            extraBonusText.text = "+<sprite=2> " + challengeDataItem.extraBonusPrice;
        }
        else
        {
            extraBonus.gameObject.SetActive(false);
        }

        OnButtonClicked = () =>
        {
            // Input is blocked at once. After 0.5 s the reset message is broadcast before the
            // challenge-mode message, so the game is reset before the chosen challenge starts.
            GameController.Instance.ui.Block();
            DelayedCaller.DelayedCall(0.5f, () => { Messenger.Broadcast("DoReset"); Messenger.Broadcast("DoStartChallengeMode", challengeDataItem); }, false);
        };
    }

    public void MakeLocked()
    {
        lockedIcon.gameObject.SetActive(true);
        clearedIcon.gameObject.SetActive(false);
        activeIcon.gameObject.SetActive(false);
        background.color = Utilities.ToColor("#535352");
        Enabled = false;
    }

    public void MakeCleared()
    {
        lockedIcon.gameObject.SetActive(false);
        clearedIcon.gameObject.SetActive(true);
        activeIcon.gameObject.SetActive(false);
        extraBonus.gameObject.SetActive(false);
        background.color = Utilities.ToColor("#520333");
        Enabled = false;
    }

    public void MakeActive()
    {
        lockedIcon.gameObject.SetActive(false);
        clearedIcon.gameObject.SetActive(false);
        activeIcon.gameObject.SetActive(true);
        extraBonus.gameObject.SetActive(false);
        background.color = Utilities.ToColor("#cc1a87");
        Enabled = true;
    }
}
