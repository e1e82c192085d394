/*
 * Fills the gem pack slots with store prices once the in-app purchase service is ready, and starts
 * a store purchase when a pack is tapped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class GemShopController : MonoBehaviour
{
	public enum GemItem
	{
		One = 0,
		Two = 1,
		Three = 2,
		Four = 3,
		Five = 4,
		Six = 5
	}

	public GemShopReference references;

	public void Start ()
	{
		StartCoroutine (Init ());
	}

	/// <summary>
	/// Polls every two seconds until the purchaser is initialized, then fills the slots in product
	/// order and stops. Name and gem amount are set only when the server has an item for that
	/// product id.
	/// </summary>
	IEnumerator Init ()
	{
		while (true) {
			yield return new WaitForSeconds (2f);

			if (UnityIABPurchaser.IsInitialized ()) {
				int index = 0;
				foreach (var product in UnityIABPurchaser.StoreController.products.all) {
					var serverInappItem = UnityIABPurchaser.GetInappItem (product.definition.storeSpecificId);
					references.items [index].cost.text = product.metadata.localizedPriceString;
					if (serverInappItem != null) {
						references.items [index].name.text = serverInappItem.Desc;
						references.items [index].amount.text = serverInappItem.RewardGems.ToString ();
					}
					index++;
				}
				yield break;
			}
		}
	}

	/// <summary>
	/// The enum value indexes ProductList; nothing is bought while maintenance is on.
	/// </summary>
	public void GemItemClicked (GemItem itemType)
	{
		if (UpdateManager.IsMaintenanceAvailable (true)) {
			UpdateManager.ShowTemporaryFeatureOffDialog ();
			return;
		}

		string pId = UnityIABPurchaser.ProductList [(int)itemType];
		InappManager.Purchase (pId);
	}
}
