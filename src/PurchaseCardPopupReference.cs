using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI references of the popup that buys one card or all cards left of a hero.
/// </summary>
public class PurchaseCardPopupReference : MonoBehaviour
{
	public Text cardName;
	public Text level;
	public Text cardCount;
	public RectTransform slider;
	public Text card1Price;
	public Text cardXPrice;
	public Text cardsLeft;
	public Text buyXCards;
	public Image mask;
	public Image overlay;
	public Image frame;
	public Image image;
}
