/*
 * Controls two banks of light images, one for the local player and one for the opponent. All
 * lights turn transparent whenever the object is enabled. A fade-in brings one light to full
 * opacity and then starts endless flicker, pulse and drift loops; a fade-out stops those loops and
 * fades the light away. Indexes outside the chosen list are ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class LightFromTop : MonoBehaviour {

    public List<Image> ownlights;

    public List<Image> opponentLights;

    void OnEnable()
    {
        foreach (var light in ownlights)
        {
            // A zero-duration fade sets alpha to 0 at once.
            light.DOFade(0f, 0f);
        }

        foreach (var light in opponentLights)
        {
            light.DOFade(0f, 0f);
        }
    }

    public void LightFadeIn(int index, bool isLocal) {
        List<Image> playerLights;
        if (isLocal)
        {
            playerLights = ownlights;
        }
        else
        {
            playerLights = opponentLights;
        }

        if (playerLights.Count > 0 && index >= 0 && index < playerLights.Count)
        {
            Image lightImage = playerLights[index];
            // Scale is reset to 1 because a pulse killed by a fade-out can leave the light
            // part-way shrunk.
            lightImage.transform.localScale = Vector3.one;
            lightImage.DOFade(1f, 0.25f).OnComplete(() => {
                // After reaching full alpha, the light flickers between 1 and 0.95 every 0.5 s.
                lightImage.DOFade(0.95f, 0.5f).SetLoops(-1, LoopType.Yoyo);
                lightImage.transform.DOScale(0.95f, 2f).SetLoops(-1, LoopType.Yoyo);
                // The two blendable moves add up, so the light drifts 5 right and 5 down, then
                // back, in 2 s legs.
                lightImage.transform.DOBlendableMoveBy(new Vector3(5f,0,0), 2f).SetLoops(-1, LoopType.Yoyo);
                lightImage.transform.DOBlendableMoveBy(new Vector3(0,-5,0), 2f).SetLoops(-1, LoopType.Yoyo);
	        });
        }
    }

    public void LightFadeOut(int index, bool isLocal)
    {
        List<Image> playerLights;
        if (isLocal)
        {
            playerLights = ownlights;
        }
        else
        {
            playerLights = opponentLights;
        }

        if (playerLights.Count > 0 && index >= 0 && index < playerLights.Count)
        {
            Image lightImage = playerLights[index];
            // Kills the image's own tweens and the scale and move loops on its transform, so the
            // next fade-in starts the only ones.
            lightImage.DOKill();
            lightImage.transform.DOKill();
            lightImage.DOFade(0f, 0.5f);
        }
    }
}
