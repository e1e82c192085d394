/*
 * Spins its object continuously and plays a one-shot star flight. The star fades in, scales and
 * moves to the target, the chest pulses, and then the supplied callback fires.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FlyStarAnimation : MonoBehaviour
{
  public Transform traget;
  public Transform star;
  public Image starImage;
  public GameObject starChestGO;

  // Update is called once per frame
  void Update()
  {
    transform.Rotate(Vector3.back, 1000 * Time.deltaTime);
  }

  public void StartFlying(TweenCallback callBack)
  {
    // A zero-duration fade hides the star at once, before the sequence fades it back in.
    starImage.DOFade(0.0f, 0.0f).Play<Tweener>();

    float delay1 = 0.5f;
    float delay2 = 1.2f;
    float delay3 = 0.1f;

    // Timeline in seconds: the fade-in runs from 0.1 to 0.6 and the flight from 0.5 to 1.7. The
    // chest shrinks to 0.9 by 1.8, then from 1.8 it grows back while the star is hidden and the
    // callback runs.
    DOTween.Sequence().Insert(0.1f, starImage.DOFade(1.0f, delay1))
                        .Insert(delay1, star.DOScale(Vector3.one, delay2).SetEase(Ease.InExpo))
                        .Insert(delay1, star.DOLocalMove(traget.transform.localPosition, delay2, false).SetEase(Ease.InExpo))
                        .Insert(delay1 + delay2, starChestGO.transform.DOScale(new Vector3(0.9f, 0.9f, 1.0f), delay3))
                        .Insert(delay1 + delay2 + delay3, starChestGO.transform.DOScale(Vector3.one, delay3))
                        .Insert(delay1 + delay2 + delay3, starImage.DOFade(0.0f, 0.0f))
                        .InsertCallback(delay1 + delay2 + delay3, callBack).Play<Sequence>();
  }
}
