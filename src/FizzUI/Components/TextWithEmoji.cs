using UnityEngine.UI;

namespace FizzUI.Components
{
	/// <summary>A text label whose emoji codes are drawn as pictures; its text is kept as written.</summary>
	public class TextWithEmoji : Text
	{
	}
}
