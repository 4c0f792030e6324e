/*
 * Applies a power-up item the bar caught. The item is always destroyed with sound and sparkle, but
 * its effect applies only during play. Each new item cancels the end-of-effect calls of earlier
 * items and clears the bar's item mode and fever. It then starts its own effect, with a timer on
 * the play UI and a delayed call that undoes it. The Snake item instead adds a snake with a random
 * skin and has no timer.
 */
using DG.Tweening;
using UnityEngine;

public class OnItemCollected : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener<Item>("OnItemCollected", Execute);
    }

    void Execute(Item item)
    {
        Bar bar = GameController.Instance.bar;

        GameController.Instance.soundManager.PlaySound("Item");
        GameController.Instance.effectManager.PlayEffect("Sparkling", GameController.Instance.bar.transform.position);

        // Destroyed before the state check, so items caught outside play vanish without any
        // effect.
        GameObject.Destroy(item.gameObject);

        // 로비 진입시
        if (GameController.Instance.currentState != GameState.Playing)
        {
            return;
        }

        // 딜레이 콜러 & 아이템 모드 초기화
        DelayedCaller.KillOf(bar);
        // Bar restores are keyed to bar, and fever and shoot endings to this handler, so killing
        // both owners drops every pending ending.
        DelayedCaller.KillOf(this);

        bar.ClearItemMode();

        // 모든 아이템 모드 초기화
        foreach (Snake snake in GameController.Instance.snakes)
        {
            snake.FeverMode = false;
        }

        bar.Blink();

        switch (item.itemType)
        {
            case Item.ItemType.Bar:
                // Widens the bar to barSize * barWideRatio over 0.3 seconds. For example, a size
                // of 2 with a ratio of 1.5 tweens to 3.
                DOTween.To(() => bar.Size, x => bar.Size = x, GameController.Instance.Data.barSize * GameController.Instance.balanceData.barWideRatio, 0.3f)
                    .SetEase(Ease.OutSine);

                GameController.Instance.ui.playUI.itemIndicator.SetTimer(GameController.Instance.balanceData.barItemDuration + (int)GameController.Instance.Data.itemDurationUpgrade);

                // The effect lasts the item duration plus itemDurationUpgrade seconds, each
                // truncated to int. For example, 5 plus an upgrade of 2 restores the saved barSize
                // after 7 seconds.
                DelayedCaller.DelayedCall(bar, (int)GameController.Instance.balanceData.barItemDuration + (int)GameController.Instance.Data.itemDurationUpgrade, () =>
                {
                    DOTween.To(() => bar.Size, x => bar.Size = x, GameController.Instance.Data.barSize, 0.3f)
                        .SetEase(Ease.InSine);
                });

                break;
            case Item.ItemType.Fever:
                foreach (Snake snake in GameController.Instance.snakes)
                {
                    snake.FeverMode = true;
                }

                GameController.Instance.ui.playUI.itemIndicator.SetTimer(GameController.Instance.balanceData.feverItemDuration + (int)GameController.Instance.Data.itemDurationUpgrade);

                DelayedCaller.DelayedCall(this, (int)GameController.Instance.balanceData.feverItemDuration + (int)GameController.Instance.Data.itemDurationUpgrade, () =>
                {
                    // Resets fever on whichever snakes exist when the call fires.
                    foreach (Snake snake in GameController.Instance.snakes)
                    {
                        snake.FeverMode = false;
                    }
                });

                break;
            case Item.ItemType.Shoot:
                GameController.Instance.bar.ShootMode = true;
                GameController.Instance.ui.playUI.itemIndicator.SetTimer((int)GameController.Instance.balanceData.shootItemDuration + (int)GameController.Instance.Data.itemDurationUpgrade);

                DelayedCaller.DelayedCall(this, (int)GameController.Instance.balanceData.shootItemDuration + (int)GameController.Instance.Data.itemDurationUpgrade, () =>
                {
                    GameController.Instance.bar.ShootMode = false;
                });

                break;
            case Item.ItemType.Snake:
                // Adds a snake immediately; nothing here times it out.
                GameController.Instance.AddSnake(GameController.Instance.GetRandomSkinData());
                break;
        }
    }
}
