/*
 * Lists the store's chests from the database and sells them for gems. Selecting a slot stores it
 * in currentSelectedChest and opens an unlock popup whose buy button calls ChestPurchaseClicked. A
 * purchase plays the chest-opening animation at once. On server success, the animation receives
 * the rewards, and the deck and the card shop are redrawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChestShopController : MonoBehaviour
{
	/// <summary>
	/// Values match the dictionary keys "0" to "2" and the slot indexes; None marks that nothing is
	/// selected.
	/// </summary>
	public enum ChestItem
	{
		None = -1,
		One = 0,
		Two = 1,
		Three = 2,
	}

	public StoreScrollManager storeScrollManager;
	public ChestShopReferences references;
	Dictionary<string, ChestMarketItem> chestItemDic;
	ChestMarketItem purchasingChest;
	UnlockChestPopup unlockChestPopup;

	ChestItem currentSelectedChest = ChestItem.None;

	/// <summary>
	/// Slot i shows the entry under key i as a string, so the keys must run from 0 upward and
	/// references.item needs that many slots. The three chest images are fixed per slot, not taken
	/// from the data.
	/// </summary>
	void Start ()
	{
		chestItemDic = DBManager.GetStoreChests ();

		int count = chestItemDic.Count;

		for (int i = 0; i < count; i++) {
			references.item [i].chestName.text = chestItemDic [i.ToString ()].Name;
			references.item [i].price.text = chestItemDic [i.ToString ()].GemsPrice.ToString ();
		}

		M3Utils.Instance.SetChestImageSprite (references.item [0].chestImage, ChestType.SUPER);
		M3Utils.Instance.SetChestImageSprite (references.item [1].chestImage, ChestType.MEGA);
		M3Utils.Instance.SetChestImageSprite (references.item [2].chestImage, ChestType.DREAM);
	}

	public void ShowChestInfo (ChestItem item)
	{
		currentSelectedChest = item;
		int chestType = chestItemDic [((int)item).ToString ()].RewardChestType;
		int price = chestItemDic [((int)item).ToString ()].GemsPrice;
		Chest chest = DBManager.getAllChestTypes () [(ChestType)chestType];

		unlockChestPopup = UnlockChestPopup.Create ();
		unlockChestPopup.SetAndShowChestInfo ((ChestType)chestType, chest, price, HideUnlockChestPopup, ChestPurchaseClicked);
	}

	public void ChestPurchaseClicked ()
	{
		int currentSelectedChestNum = (int)currentSelectedChest;
		UserProfile profile = UserProfile.GetUserProfile ();

		int rewardChestType = chestItemDic [currentSelectedChestNum.ToString ()].RewardChestType;
		int gemsPrice = chestItemDic [currentSelectedChestNum.ToString ()].GemsPrice;
		int storeId = chestItemDic [currentSelectedChestNum.ToString ()].StoreId;

		Debug.Log (currentSelectedChestNum.ToString ());
		if (profile.Gems >= gemsPrice) {
			purchasingChest = chestItemDic [(currentSelectedChestNum).ToString ()];
			ChestOpenAnimation chestOpen = ChestOpenAnimation.CreateChestAnimationForMainMenuScene ((ChestType)purchasingChest.RewardChestType);
			chestOpen.PlayAnimation ();

            // On failure the animation stops at once. The unlock popup is closed right after the
            // request is sent, whatever its outcome.
            StoreAPI.PurchaseChest (storeId, rewardChestType, gemsPrice, (ChestReward cr) => {
                PurchaseChestComplete(cr);
                chestOpen.SetChestRewards(cr);
            }, delegate {
                chestOpen.AbortChestAnim(0f);
                PurchaseChestFailed (); });
            HideUnlockChestPopup();
		} else {
			AlertPopup popup = null;
			popup = AlertPopup.GetAlertPopup (M3Utils.Instance.GetMainCanvasContainer (), "Not Enough Gems!",
				"You're out of Gems. Visit the Shop to get some more!", "Go to Shop",
				() => {
					// Go to Shop scrolls to the gems section and also closes the unlock popup; the
					// other button only closes the alert.
					storeScrollManager.SnapTo (StoreScrollManager.ScrollItem.Gems);
					popup.HideAndDestroy ();
					HideUnlockChestPopup ();
				},
				() => {
					popup.HideAndDestroy ();
				});
			popup.Show ();
		}
	}

	void HideUnlockChestPopup ()
	{
		if (unlockChestPopup != null)
			unlockChestPopup.Hide ();
		unlockChestPopup = null;
	}

	void PurchaseChestFailed ()
	{
	}

	void PurchaseChestComplete (ChestReward reward)
	{
		DeckPanel thisDeckPanel = FindObjectOfType<DeckPanel> ();
		thisDeckPanel.ReloadDeck ();
		CardShopController.Refresh ();
	}
}
