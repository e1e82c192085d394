/*
 * Inspector-wired parts of the unlock chest popup: text for title, cost, gold and cards, layout
 * objects that UnlockChestPopup moves or toggles, its two buttons, and the countdown timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockChestInfoReferences : MonoBehaviour {
  public Image chestImage;
  public Text title;
  public Text cost;

  public Text gold;
  public Text totalCards;
  public Text guaranteedCards;
  public Text buttonText;

  public GameObject guaranteedGO;
  public GameObject unlockTimerGO;
  public GameObject chestImageGO;
  public GameObject rewardCardsGO;
  public GameObject rewardGoldGO;
  public GameObject mainBtn;
  public GameObject unlockNowBtn;
  public Match3Timer timerScript;
}
