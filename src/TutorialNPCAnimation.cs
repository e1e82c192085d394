using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The character beside a tutorial bubble. When animate is set, the bubble hides the picture at
/// start and ShowNPC scales it in.
/// </summary>
public class TutorialNPCAnimation : MonoBehaviour
{
	public bool animate;
	public Image image;

	public void ShowNPC(float animTime)
	{
		if (animate)
		{
			image.transform.DOScale(Vector3.one, animTime);
		}
	}
}
