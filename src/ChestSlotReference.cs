/*
 * Inspector-wired parts of one chest slot, plus the chest and slot types that UnlockChestPopup
 * reads to fill its info and look up the user's chest.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChestSlotReference : MonoBehaviour
{
	public Image image;
	public GameObject[] chestImages;
	public Text gemsOpenCostLbl;
	public Text totalUnlockTimeLbl;
	public Text timerLbl;
	public Match3Timer timerScript;
	public ChestType chestType;
	public ChestSlotType slotType;
	public Button mainButton;
	public GameObject Locked, Open, Empty, Unlocking;
}
