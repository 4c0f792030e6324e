/*
 * Plays the bar-upgrade arm animation on a fixed timeline. Start parks the arm off to the left at
 * x -400. StartAnimation slides it in to -207 over 1 s and plays a sound at 1.3 s. From 1.5 s it
 * swings to -73 and back twice while particles emit. At 3.5 s the particles stop and a second
 * sound plays, and at 4 s the arm slides back out.
 */
using DG.Tweening;
using UnityEngine;

public class RobotArm : MonoBehaviour
{
    public ParticleSystem ps;

    // Use this for initialization
    void Start ()
    {
        transform.DOLocalMoveX(-400, 0);
    }
	
    public void StartAnimation()
    {
        transform.DOLocalMoveX(-207, 1).SetEase(Ease.OutSine);
        DelayedCaller.DelayedCall(1.3f, () =>
        {
            GameController.Instance.soundManager.PlaySound("Upgrade");
        });

        DelayedCaller.DelayedCall(1.5f, () =>
        {
            // Four 0.5 s yoyo loops make two round trips that end back at -207 at 3.5 s, exactly
            // when the particles are switched off.
            transform.DOLocalMoveX(-73, 0.5f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo);
            ps.SetRateOverTime(15);
        });

        DelayedCaller.DelayedCall(3.5f, () =>
        {
            GameController.Instance.soundManager.PlaySound("Unlock");
            ps.SetRateOverTime(0f);
        });

        DelayedCaller.DelayedCall(4, () =>
        {
            transform.DOLocalMoveX(-400, 0.5f).SetEase(Ease.InSine);
        });
    }
}
