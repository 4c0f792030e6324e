/*
 * One selectable bar tile. Setup fills it from a BarData and gives it the locked or unlocked look.
 * A click broadcasts ON_BAR_ITEM_SELECTED with the tile itself, so a listener can call Select or
 * Deselect.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BarItem : UIButton
{
    public const string ON_BAR_ITEM_SELECTED = "OnBarItemSelected";

    public Image selected;
    public Image locked;
    public TextMeshProUGUI score;
    public Image bar;

    [NonSerialized]
    public int index;
    [NonSerialized]
    public BarData barData;

    private void Start()
    {
        // Replaces whatever click handler the base button held; this tile is the message argument.
        OnButtonClicked = () =>
        {
                Messenger.Broadcast<BarItem>(ON_BAR_ITEM_SELECTED, this);
        };
    }

    public void Setup(BarData barData, bool unlocked, int index)
    {
        this.barData = barData;
        this.index = index;

        score.text = barData.score.ToString();
        bar.sprite = barData.sprite;

        if (unlocked)
            Unlock();
        else
            Lock();
    }

    public void Lock()
    {
        locked.gameObject.SetActive(true);
        selected.gameObject.SetActive(false);
        bar.gameObject.SetActive(false);
        Enabled = false;
    }

    public void Unlock()
    {
        locked.gameObject.SetActive(false);
        selected.gameObject.SetActive(false);
        bar.gameObject.SetActive(true);
        Enabled = true;
    }

    /// <summary>
    /// Unlock runs first so the lock overlay is gone. Enabled is then cleared, so the selected tile
    /// ignores further clicks until Deselect.
    /// </summary>
    public void Select()
    {
        Unlock();
        Enabled = false;
        selected.gameObject.SetActive(true);
    }

    public void Deselect()
    {
        Enabled = true;
        selected.gameObject.SetActive(false);
    }
}
