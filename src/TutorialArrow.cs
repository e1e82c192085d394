/*
 * Fades the arrow image in or out over 0.3 s with DOTween and runs the optional callback when the
 * fade ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TutorialArrow : BaseTutorialView
{
    public Image arrowImage;

    public override void Show(System.Action onShowCompleteCallback = null)
    {
        arrowImage.DOFade(1.0f, 0.3f).OnComplete(() =>
        {
            if (onShowCompleteCallback != null) onShowCompleteCallback();
        });
    }

    public override void Hide(System.Action onHideCompleteCallback = null)
    {
        arrowImage.DOFade(0.0f, 0.3f).OnComplete(() =>
        {
            if (onHideCompleteCallback != null) onHideCompleteCallback();
        });
    }

    void OnValidate()
    {
        
    }
}
