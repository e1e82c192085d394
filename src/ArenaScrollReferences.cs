/*
 * Holds the scroll view, its content, the panel root and the tutorial bubble of the arena list.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArenaScrollReferences : MonoBehaviour {
    public ScrollRect scroll;
    public GameObject scrollContent;
    public GameObject parentObject;
    public ArenaLevelUpBubble tutorialBubble;
}
