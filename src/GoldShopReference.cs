using UnityEngine;

/// <summary>
/// The gold shop's pack slots, in the order of GoldShopController.GoldItem.
/// </summary>
public class GoldShopReference : MonoBehaviour
{
	public ShopItemReference[] items;
}
