/*
 * Holds the inspector-assigned mask and hero images of one arena card.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArenaCardReferences : MonoBehaviour {
    public Image maskImage;
    public Image heroImage;
}
