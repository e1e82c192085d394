using UnityEngine;

/// <summary>
/// The gem shop's pack slots, in the order of GemShopController.GemItem.
/// </summary>
public class GemShopReference : MonoBehaviour
{
	public ShopItemReference[] items;
}
