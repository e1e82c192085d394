/*
 * Shows a jewel-specific sprite sequence on one Image. StartAnimation picks the sprite set for the
 * jewel type and shows its first frame, PlayAnimation jumps to a given frame of that set, and Fade
 * sets the alpha at once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class BombComboAEP : MonoBehaviour
{
	public Image face;
	public Color fireColor;

	public Sprite[] earth;
	public Sprite[] water;
	public Sprite[] attack;
	public Sprite[] health;
	public Sprite[] fire;
	/// <summary>
	/// Stays null until StartAnimation gets one of the five listed types, so PlayAnimation must
	/// come after such a call.
	/// </summary>
	Sprite[] sprites;


	public void StartAnimation(JewelType jewelType)
	{
		switch (jewelType)
		{
			case JewelType.Earth:
				sprites = earth;
				face.sprite = sprites[0];
				break;
			case JewelType.Water:
				sprites = water;
				face.sprite = sprites[0];
				break;
			case JewelType.Fire:
				sprites = fire;
				// Only the fire set tints the image; the other types leave its color as it was.
				face.color = fireColor;
				face.sprite = sprites[0];
				break;
			case JewelType.Attack:
				sprites = attack;
				face.sprite = sprites[0];
				break;
			case JewelType.Health:
				sprites = health;
				face.sprite = sprites[0];
				break;
		}

		
	}
	public void PlayAnimation(int index)
	{
		face.sprite = sprites[index];
	}
	public void Fade(float endValue)
	{
		face.DOFade(endValue, 0.0f);
	}
}
