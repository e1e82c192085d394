using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Looping demo of the mana bar: 2.5 s wait, 2.5 s fill, glow pulses, then it starts again.
/// </summary>
public class ManabarFillDemo : MonoBehaviour {
    public Image manaBarFiller;
    public Image manaBarGlow;
    void Awake () {
        manaBarFiller.fillAmount = 0.0f;
        manaBarGlow.DOFade(0.0f, 0.0f);
    }

    private void OnEnable()
    {
        DemoAnimation();
    }

    private void OnDisable()
    {
        // Kills tweens and the pending start on disable so callbacks never fire on a hidden bar;
        // OnEnable starts the demo again.
        CancelInvoke("_DemoAnimation");
        manaBarFiller.DOKill();
        manaBarGlow.DOKill();
    }

    void DemoAnimation()
    {        
        manaBarFiller.fillAmount = 0.0f;
        manaBarGlow.DOFade(0.0f, 0.0f);
        Invoke("_DemoAnimation", 2.5f);                
    }

    void _DemoAnimation()
    {
        manaBarFiller.DOFillAmount(1.0f, 2.5f).OnStepComplete(() =>
        {
            // Five yoyo loops of 0.5 s end faded in: out, in, out, in, out, so about 2.5 s of
            // pulsing.
            manaBarGlow.DOFade(1.0f, 0.5f)
            .SetLoops(5, LoopType.Yoyo)
            .OnComplete(() => { DemoAnimation(); });
        });
    }
}
