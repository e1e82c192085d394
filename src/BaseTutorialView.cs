using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tutorial element (bubble or arrow) that shows and hides itself, each with an optional
/// completion callback, and reacts to a tap.
/// </summary>
public abstract class BaseTutorialView : MonoBehaviour
{
	public Text textObj;

	public abstract void Show(Action onShowCompleteCallback = null);

	public abstract void Hide(Action onHideCompleteCallback = null);

	/// <summary>
	/// A tap on the view hides it.
	/// </summary>
	public virtual void Tapped()
	{
		Hide();
	}
}
