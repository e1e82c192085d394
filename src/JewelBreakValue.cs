using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The damage number that rises from a broken jewel; shown only when the battle's scoring gave the
/// jewel an attack value. The prefab "Prefabs/JewelBreakValue" under the board, at the jewel.
/// </summary>
public class JewelBreakValue : MonoBehaviour
{
	const string PREFAB_PATH = "Prefabs/JewelBreakValue";

	public Text valueText;

	public static void createJewelBreakText(string value, Transform parent, Vector3 position, Color color)
	{
		GameObject textObject = Instantiate(Resources.Load<GameObject>(PREFAB_PATH), parent, false);
		JewelBreakValue breakValue = textObject.GetComponent<JewelBreakValue>();
		breakValue.valueText.text = value;
		breakValue.valueText.color = color;
		textObject.transform.position = position;
		Sequence sequence = DOTween.Sequence();
		sequence.Append(textObject.transform.DOMoveY(position.y + 40f, 0.6f));
		sequence.Append(breakValue.valueText.DOFade(0f, 0.3f));
		sequence.OnComplete(() => Destroy(textObject));
	}
}
