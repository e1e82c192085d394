using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The card shop's UI references: its card slots, the timer to the next day's offers and the
/// purchase popup.
/// </summary>
public class CardShopReference : MonoBehaviour
{
	public CardShopCardReference[] cards;
	public Match3Timer timerScript;
	public PurchaseCardPopupReference purchaseCardPopup;
}

/// <summary>
/// One card slot of the card shop and the hero it shows.
/// </summary>
public class CardShopCardReference : MonoBehaviour
{
	public int heroId;
	public Text cardName;
	public Text rarity;
	public RectTransform slider;
	public Text amount;
	public Text cost;
	public Image mask;
	public Image overlay;
	public Image frame;
	public Image image;
	public GameObject soldOut;
}
