/*
 * Plays the effect for a special jewel break by activating the matching timelines, and destroys
 * this object when a timeline reports that it has finished.
 */
using DG.Tweening;
using UnityEngine;

public class ComboAEP : MonoBehaviour
{
	public CustomAnimationTimeline diagonalAnimantion;
	public CustomAnimationTimeline rowAnimantion;
	public CustomAnimationTimeline columnAnimantion;
	public CustomAnimationTimeline explodeAnimantion;

	public BombComboAEP bombComboAEP;

	public void StartAnimation(JewelBreakType breakType, JewelType jewelType)
	{
		// Row-and-column activates both timelines and the first to finish destroys the effect. A
		// cube bomb also starts the bomb overlay for the jewel type. A break type not listed
		// activates nothing, and nothing here destroys the object.
		switch (breakType)
		{
			case JewelBreakType.DiagonalEliminator:
				diagonalAnimantion.gameObject.SetActive(true);
				diagonalAnimantion.animationCompleteCallback = EndAnimation;
				break;
			case JewelBreakType.RowAndColumnEliminator:
				rowAnimantion.gameObject.SetActive(true);
				columnAnimantion.gameObject.SetActive(true);
				rowAnimantion.animationCompleteCallback = EndAnimation;
				columnAnimantion.animationCompleteCallback = EndAnimation;
				break;
			case JewelBreakType.RowEliminator:
				rowAnimantion.gameObject.SetActive(true);
				rowAnimantion.animationCompleteCallback = EndAnimation;
				break;
			case JewelBreakType.ColumnEliminator:
				columnAnimantion.gameObject.SetActive(true);
				columnAnimantion.animationCompleteCallback = EndAnimation;
				break;
			case JewelBreakType.CubeBombBreak:
				bombComboAEP.StartAnimation(jewelType);
				explodeAnimantion.gameObject.SetActive(true);
				explodeAnimantion.animationCompleteCallback = EndAnimation;
				break;
		}
	}

	public void EndAnimation()
	{
		Destroy(gameObject);
	}
}
