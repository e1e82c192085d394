using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// The images of a hero card in a list (the arena ladder's cards): the hero picture and the mask,
/// overlay and frame M3Utils.SetCardImages dresses by rarity.
/// </summary>
public class CardItemReference : MonoBehaviour
{
	public Image image;
	public Image mask;
	public Image overlay;
	public Image frame;
}
