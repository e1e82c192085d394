using UnityEngine;
using UnityEngine.UI;

/**
 * Usage:
 * Add to a GameObject with a Button, with the inside of the button as text or an image
 * Add as child to a panel or something and it should expand the click area
 */
public class ButtonAreaExpansion : MonoBehaviour {
	/// <summary>
	/// Optional; when left empty, a child Text is created in Start.
	/// </summary>
	public Text expansion;

	public int extraPixels = 64;

	public void Start() {
		if (!expansion) {
			GameObject expansionObject = new GameObject ("Expansion");
			expansionObject.transform.SetParent (this.transform, false);
			expansionObject.transform.localPosition = Vector3.zero;
			this.expansion = expansionObject.AddComponent<Text> ();
		}
		// An empty Text still takes raycasts, so it catches clicks without drawing anything.
		expansion.text = string.Empty;
		RectTransform rect = expansion.GetComponent<RectTransform> ();
		rect.anchorMin = Vector2.zero;
		rect.anchorMax = Vector2.one;
		// Anchors stretch to the parent, so the area grows by extraPixels in total per axis. With
		// 64, that is 32 px on each side.
		rect.sizeDelta = Vector2.one * extraPixels;
	}
}
