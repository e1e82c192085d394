/*
 * Tutorial speech bubble. In Awake it hides itself and saves its text. Show scales it in, after an
 * optional NPC animation, then types the text word by word. When typing ends or is skipped, it
 * fades in the continue prompt, runs onBubbleShowCompleteCallback and accepts taps. A tap during
 * typing skips to the full text; the next tap hides the bubble and runs callback once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TutorialBubble : BaseTutorialView
{
    public Text continueText;
    /// <summary>
    /// Copy of the label's text taken in Awake, because the label is then cleared for typing.
    /// </summary>
    string tutorialStepText;
    public System.Action callback;
    public Image icon1;
    /// <summary>
    /// Serves as both the skip-typing flag read by the typing loop and the ready-to-close flag read
    /// by Tapped.
    /// </summary>
    bool enableTouch = false;
    Transform bubbleViewTransform;

    TutorialNPCAnimation npcAnimationScript;
    /// <summary>
    /// Multicast: each Show call with a callback appends it, and nothing here removes them.
    /// </summary>
    public System.Action onBubbleShowCompleteCallback;

    void Awake()
    {
        if (bubbleViewTransform == null)
        {
            bubbleViewTransform = transform.FindChild("bubble");
        }

        Transform NPCTransform = transform.parent.FindChild("NPCParent");
        if (NPCTransform != null && NPCTransform.gameObject.activeSelf)
        {
            npcAnimationScript = NPCTransform.GetComponent<TutorialNPCAnimation>();

            if (npcAnimationScript.animate)
            {
                npcAnimationScript.image.transform.localScale = Vector3.zero;
            }
        }

        // In edit mode it returns before scaling to zero or clearing text, so the scene keeps its
        // authored look.
        if (Application.isEditor && !Application.isPlaying)
        {
            return;
        }

        gameObject.transform.localScale  = Vector3.zero;
        bubbleViewTransform.localScale   = Vector3.zero;
        tutorialStepText                 = textObj.text;
        textObj.text                     = string.Empty;
        continueText.DOFade(0.0f, 0.0f);
    }

    void ShowNPC(float npcAnimTime)
    {
        if (npcAnimationScript != null) npcAnimationScript.ShowNPC(npcAnimTime);
    }

    public override void Show(System.Action onShowCompleteCallback = null)
    {
        if (onShowCompleteCallback != null)
        {
            onBubbleShowCompleteCallback += onShowCompleteCallback;
        }

        transform.localScale = Vector3.one;
        float startTime = 0.1f;
        float npcAnimTime = 0.0f;

        var sequence = DOTween.Sequence();
        if (npcAnimationScript != null)
        {
            npcAnimTime = 0.5f;
            sequence.InsertCallback(startTime, () => { ShowNPC(npcAnimTime); });
        }

        // The bubble starts scaling at 0.1 s, or at 0.6 s when an NPC animates first, and takes
        // 0.5 s; Insert returns the sequence, so the ease applies to the whole sequence.
        sequence.Insert(startTime + npcAnimTime, bubbleViewTransform.DOScale(Vector3.one, 0.5f)).SetEase(Ease.OutBounce, 1.02f);
        sequence.OnComplete(() =>
        {
            // Coroutines cannot start on an inactive object, so a bubble hidden mid-animation
            // never types.
            if (isActiveAndEnabled)
            {
                StartCoroutine(WriteTextOnBubble());
            }
        });
    }

    public override void Hide(System.Action onHideCompleteCallback = null)
    {
        bubbleViewTransform.DOScale(Vector3.zero, 0.2f).OnComplete(() =>
        {
            if (onHideCompleteCallback != null) onHideCompleteCallback();
            // Runs after the caller's callback, and deactivates the parent just as the reference's
            // Awake does.
            transform.localScale = Vector3.zero;
            gameObject.transform.parent.gameObject.SetActive(false);
        });
    }

    public IEnumerator WriteTextOnBubble()
    {
        if (!isActiveAndEnabled)
        {
            enableTap();
        }
        // " "[0] is the space character, so the text splits into words.
        string[] arrMessage = tutorialStepText.Split(" "[0]);
        // For the text "Tap the chest" the label shows "Tap", then "Tap the", then "Tap the
        // chest", one frame apart.
        for (int i = 1; i <= arrMessage.Length; i++)
        {
            if (enableTouch == true)
            {
                break;
            }
            textObj.text = string.Join(" ", arrMessage, 0, i);
            yield return new WaitForEndOfFrame();
        }
        // A tap that cut the typing short has already run enableTap.
        if (enableTouch == false)
        {
            enableTap();
        }
        // Restores the full text whether the loop ran to the end or broke early.
        textObj.text = tutorialStepText;
        yield return null;
    }

    void enableTap()
    {
        if (continueText.isActiveAndEnabled)
        {
            continueText.DOFade(1.0f, 0.3f).OnComplete(() =>
            {
                enableTouchOnBubble();
            });
        }
        else
        {
            enableTouchOnBubble();
        }
    }

    void enableTouchOnBubble()
    {
        if (onBubbleShowCompleteCallback != null)
        {
            onBubbleShowCompleteCallback();
        }
        enableTouch = true;
    }

    /// <summary>
    /// The first tap sets enableTouch at once, which stops the typing loop, so a quick second tap
    /// closes the bubble even before the prompt's fade ends. Callback is cleared after it runs, so
    /// it fires only once.
    /// </summary>
    public override void Tapped()
    {
        if (enableTouch == false)
        {
            enableTouch = true;
            enableTap();
        }
        else
        {
            enableTouch = false;
            Hide();
            if (callback != null)
            {
                callback();
                callback = null;
            }
        }
    }

    void OnValidate()
    {
        
    }

}
