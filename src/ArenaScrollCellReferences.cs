/*
 * Holds the inspector-assigned texts, image and card container of one arena row.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArenaScrollCellReferences : MonoBehaviour {
    public Text arenaName;
	public Text number;
	public Text trophies;
	public Image arenaImage;
	public Transform cardsParent;
}
