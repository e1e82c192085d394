/*
 * AdjustScroll sizes the store's scroll content for three or six cards, and SnapTo tweens the
 * content to bring the gold or gems panel into view.
 */
using UnityEngine;
using DG.Tweening;

public class StoreScrollManager : MonoBehaviour {
	
	public enum ScrollItem
	{
		None,
		Gold,
		Gems
	}

	public GameObject subContainer;
	public RectTransform contentTransform;
	public GameObject grid2ndCards;
	public GameObject goldPanel;
	public GameObject gemsPanel;

	public void AdjustScroll(int cardCount)
	{
		// Only 3 and 6 are handled; any other count leaves the layout unchanged.
		if (cardCount == 3) {
			subContainer.transform.localPosition = new Vector2(621, -1200);
			contentTransform.sizeDelta = new Vector2(1246.5f, 3700f);
			grid2ndCards.SetActive(false);
		} else if (cardCount == 6) {
			subContainer.transform.localPosition = new Vector2(621, -2000);
			contentTransform.sizeDelta = new Vector2(1246.5f, 4482.1f);
			grid2ndCards.SetActive(true);
		}
	}

	public void SnapTo(ScrollItem scrollItem)
	{
		Transform target = null;
		if (scrollItem == ScrollItem.Gems) {
			target = gemsPanel.transform;
		} else if (scrollItem == ScrollItem.Gold) {
			target = goldPanel.transform;
		} else {
			return; 
		}

		// For example, content at y 0 and target at y -500 in this object's space give 500, so the
		// content slides up by 500.
		Vector2 snapPos = transform.InverseTransformPoint(contentTransform.position) - transform.InverseTransformPoint(target.position);
		contentTransform.DOLocalMoveY(snapPos.y, 0.2f);

		Canvas.ForceUpdateCanvases();
	}
}
