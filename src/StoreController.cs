/*
 * Opens the store screen: OnScreen registers the scroll view with ScrollConflictManager, then
 * initializes the card, chest, gold and gem shop controllers in that order.
 */
using ObvaTix;
using UnityEngine;
using UnityEngine.UI.Extensions;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class StoreController : MonoBehaviour {
    public ScrollRect scrollRect;
    public CardShopController cardShopController;
    public GemShopController gemShopController;
    public ChestShopController chestShopController;
    public GoldShopController goldShopController;
    public StoreScrollManager scrollManager;

    /// <summary>
    /// Needs all five inspector references set; a null one throws and skips the remaining Init
    /// calls.
    /// </summary>
    public void OnScreen() {
        SetConflictScroll();
        cardShopController.Init();
        chestShopController.Init();
        goldShopController.Init();
        gemShopController.Init();
    }

    private void SetConflictScroll() {
        ScrollConflictManager.SetConflictedScroll(scrollRect);
    }
}
