/*
 * Forwards the unlock-info popup's close and main-button events to the linked UnlockChestPopup,
 * which runs its stored callbacks.
 */
using UnityEngine;
using DG.Tweening;

public class ChestUnlockInfoEvents : MonoBehaviour
{
  #region Public Variables
  public UnlockChestPopup popupController;
  #endregion

  #region CallBacks

  public void HideUnlockInfo()
  {
    popupController.ClosePressed();
  }

  public void MainChestBtnPressed()
  {
    popupController.MainChestBtnPressed();
  }
  #endregion
}
