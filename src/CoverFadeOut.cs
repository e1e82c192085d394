/*
 * Drives a full-screen Image cover that hides and reveals the screen with DOTween alpha fades.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CoverFadeOut : MonoBehaviour {

    public Image cover;

	public CoverFadeOut()	: base()
	{
	}

    public void Awake()
    {
        this.cover.enabled = true;
        // A zero-duration fade sets the alpha to opaque at once, so the cover hides the screen
        // from the start.
        this.cover.DOFade(1.0f, 0.0f);
		this.cover.fillAmount = 1.0f;
    }
			
	public void FadeOut()
	{
		// Invoke finds its target by method name, so renaming the private handlers breaks these
		// delayed calls.
		Invoke("_fadeOutCover",0.3f);
	}

	private void _fadeOutCover()
	{
		this.cover.DOFade(0.0f, M3Constants.FADE_OUT_DURATION).SetEase(Ease.OutSine);
		Invoke("_disableCover",0.5f);
	}

	public void FadeIn()
	{
		this.cover.fillOrigin = (int)Image.Origin360.Top;
		this.cover.fillAmount = 1.0f;
		this.cover.enabled = true;
		Invoke("_fadeInCover",0.3f);
	}

	private void _fadeInCover()
	{
		// Fades back to opaque, and the cover stays enabled over the screen.
		this.cover.DOFade(1.0f, 0.3f).SetEase(Ease.OutSine);
	}

	private void _disableCover()
	{
		this.cover.enabled = false;
	}

}
