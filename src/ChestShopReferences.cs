using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The chest shop's slots, in the order of ChestShopController.ChestItem.
/// </summary>
public class ChestShopReferences : MonoBehaviour
{
	public ChestShopItemReference[] item;
}

/// <summary>
/// One chest slot of the chest shop: its name, gem price and chest picture.
/// </summary>
public class ChestShopItemReference : MonoBehaviour
{
	public Text chestName;
	public Text price;
	public Image chestImage;
}
