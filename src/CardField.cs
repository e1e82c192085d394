/*
 * Sets the battle background sprite from a one-based number, and shakes the heroes container and
 * the background together through iTween.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardField : MonoBehaviour
{
	public GameObject heroesContainer;
	public Sprite[] battleBackgrounds;
	public HeroBrigade player1Brigade;
	public HeroBrigade player2Brigade;

	public GameObject cardFieldBackground;
	public LightFromTop lightFromTop;

	public void ChangeBackground(int number)
    {
        // One-based and clamped: 1 picks index 0, while 0 or a negative number also gives 0, and
        // numbers past the end give the last sprite.
        int bgIndex = Mathf.Clamp(number-1, 0, battleBackgrounds.Length - 1);
        cardFieldBackground.GetComponent<Image>().sprite = battleBackgrounds[bgIndex];
	}

	public void Shake()
	{

	}

	/// <summary>
	/// This will make the card field, 
	/// cards shake.
	/// </summary>
	public void ShakeViolent()
	{
		this._shake(3, 0.5f);
	}

	private void _shake(float amp, float duration)
	{
		float x = amp;
		float y = amp;
		float z = 0;
		iTween.ShakePosition(heroesContainer, new Vector3(x, y, z), duration);
		iTween.ShakePosition(cardFieldBackground, new Vector3(x,y,z), duration);
	}
}
