using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One pack slot of the gold or gem shop: its name, the amount it gives and its cost.
/// </summary>
public class ShopItemReference : MonoBehaviour
{
	public Text name;
	public Text amount;
	public Text cost;
}
