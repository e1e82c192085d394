/*
 * Holds the inspector-assigned arena header texts, arena image and scroll panel references.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArenaReferences : MonoBehaviour {
	public Text arenaTitle;
	public Text arenaNumber;
	public Image arenaImage;
	public ArenaScrollReferences arenaScrollDetailReferences;
}
