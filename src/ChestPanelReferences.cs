using UnityEngine;
using UnityEngine.UI;

// Script which holds the references for unlockable chests
public class ChestPanelReferences : MonoBehaviour
{
	/// <summary>
	/// The chest slot objects for the panel, assigned in the inspector.
	/// </summary>
	public GameObject[] chests;
	public Text startBtnChestCostLbl;
	public FlyChestAnimation flyingChestScript;
}
