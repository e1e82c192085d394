/*
 * Runs an endless bouncing loop on a power-up icon, scaling it for Defense and bobbing it up for
 * Attack, and stops it by resetting the transform and killing its tweens.
 */
using UnityEngine;
using DG.Tweening;

public class PowerUpIcon : MonoBehaviour {

    public PowerUpIconType powerUpType;

    public void StartAnimation()
    {
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
        if (powerUpType == PowerUpIconType.Defense)
        {
            // Other icon types get no animation.
            transform.DOScale(1.1f, 1f).SetEase(Ease.OutBounce).SetLoops(-1, LoopType.Yoyo);
        }
        else if (powerUpType == PowerUpIconType.Attack)
        {
            transform.DOLocalMoveY(10f, 1f).SetEase(Ease.OutBounce).SetLoops(-1, LoopType.Yoyo);
        }
    }
    
    public void StopAnimation()
    {
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
        // Killing without completing leaves the transform at the values just set.
        transform.DOKill(false);
    }
}
