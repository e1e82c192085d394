/*
 * Shows a speech bubble that pops in, types its preset message word by word, then fades in a
 * continue prompt. The message is read from the text component at Awake and cleared, so it must
 * already be set in the scene. The enableTouch flag is shared by the typing coroutine and Tapped:
 * a first tap skips to the full text, and a tap once touch is enabled hides the bubble.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ArenaLevelUpBubble : MonoBehaviour {

	public Text continueText;
	private string tutorialStepText;
	public Text textObj;
	
	public Transform bubbleViewTransform;
	private bool enableTouch;
	
	 void Awake () {
		Init();
	}

	private void Init()
	{
		// Both the root and the bubble start at zero scale, so nothing shows until Show.
		gameObject.transform.localScale = Vector3.zero;
		bubbleViewTransform.localScale = Vector3.zero;
		tutorialStepText = textObj.text;
		textObj.text = string.Empty;
		continueText.DOFade(0,0);
	}
	
	public void Show()
	{
		gameObject.transform.localScale = Vector3.one;
		// The bubble bounces in over 0.5 s after a 0.1 s delay, and typing starts only when that
		// finishes.
		bubbleViewTransform.DOScale(Vector3.one, 0.5f).SetDelay(0.1f).SetEase(Ease.OutBounce, 1.02f).OnComplete(()=>
		{
			// A coroutine can only start on an active object, so typing is skipped if the bubble
			// was disabled during the pop-in.
			if(isActiveAndEnabled)
			{
				StartCoroutine( WriteTextOnBubble());
			}
		});
	}

	IEnumerator WriteTextOnBubble()
	{
		if (!isActiveAndEnabled)
			enableTap();
		string [] arrMessage = tutorialStepText.Split(' ');
		int len = arrMessage.Length;
		// Each frame shows the first i words: a three-word message grows over three frames, and
		// the loop stops early once a tap sets enableTouch.
		for( int i = 1; i <= len; i++)
		{
			if(enableTouch)
				break;
			textObj.text = string.Join(" ",arrMessage,0,i) ;
			yield return new WaitForEndOfFrame();
		}
		enableTap ();
		textObj.text = tutorialStepText;
		yield return null;
	}

	private void enableTap()
	{
		if(continueText.isActiveAndEnabled)
		{
			continueText.DOFade(1f,0.3f).OnComplete(()=>
			{
				enableTouchOnBubble();
			});
		}
		else
		{
			enableTouchOnBubble();
		}
	}

	private void enableTouchOnBubble()
	{
		enableTouch = true;
	}

	public void Tapped()
	{
		// A tap while typing marks touch enabled so the loop breaks, and shows the continue
		// prompt, without hiding.
		if(!enableTouch)
		{
			enableTouch=true;
			enableTap ();
			return;
		}

		enableTouch = false;

		Hide();
	}
	
	public void Hide()
	{
		bubbleViewTransform.DOScale(Vector3.zero, 0.2f).OnComplete(()=>
		{
			transform.localScale = Vector3.zero;
		});
	}
}
