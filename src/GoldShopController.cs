/*
 * Shows gold packs from the database and exchanges gems for gold through the server, keeping a
 * loading view up until the server answers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GoldShopController : MonoBehaviour
{
	public enum GoldItem
	{
		One = 0,
		Two = 1,
		Three = 2,
	}

	public StoreScrollManager storeScrollManager;

	LoadingView loadingView;

	public GoldShopReference references;
	Dictionary<string, GoldMarketItem> goldItemDic = new Dictionary<string, GoldMarketItem> ();

	public void Start ()
	{
		loadingView = FindObjectOfType<LoadingView> ();

		goldItemDic = DBManager.getGoldItems ();

		int count = goldItemDic.Count;

		// Slot i shows the entry keyed by i as a string, so the keys must run from 0 upward and
		// references.items needs as many slots as there are entries.
		for (int i = 0; i < count; i++) {
			references.items [i].name.text = goldItemDic [i.ToString ()].Name;
			references.items [i].amount.text = goldItemDic [i.ToString()].GoldReward.ToString ();
			references.items [i].cost.text = goldItemDic [i.ToString()].GemsPrice.ToString ();
		}
	}

	public void GoldItemClicked (GoldItem item)
	{
		UserProfile profile = UserProfile.GetUserProfile ();

		int goldAmount = goldItemDic [((int)item).ToString ()].GoldReward;
		int cost = goldItemDic [((int)item).ToString ()].GemsPrice;
		int purchaseId = goldItemDic [((int)item).ToString ()].Id;
		// Gems are checked locally before the request, and the cost is sent negated. On completion
		// only the loading view is hidden; no local profile change is made here.
		if (profile.Gems >= cost) {
			loadingView.StartLoading ("Purchasing Gold..");
			StoreAPI.PurchaseGold (purchaseId, goldAmount, -cost, GoldPurchaseCompleteOnServer);
		} else {
			AlertPopup popup = null;
			popup = AlertPopup.GetAlertPopup (M3Utils.Instance.GetMainCanvasContainer (), "Not Enough Gems!",
				"You're out of Gems. Visit the Shop to get some more!", "Go to Shop",
				() => {
					storeScrollManager.SnapTo (StoreScrollManager.ScrollItem.Gems);
					popup.HideAndDestroy ();
				},
				() => {
					popup.HideAndDestroy ();
				});
			popup.Show ();
		}
	}

	void GoldPurchaseCompleteOnServer ()
	{
		loadingView.HideLoading ();
	}
}
