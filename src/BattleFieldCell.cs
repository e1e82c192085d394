using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// One square of the board at pos ("row,col", row 0 on top). It holds its jewel as a child object
/// and passes a touch on it to the board; the spells' frost and rock are played on its jewel.
/// </summary>
public class BattleFieldCell : MonoBehaviour, IPointerDownHandler
{
	public BattleFieldJewel jewel;

	public GridPos pos;

	public BattleField battleField;

	/// <summary>
	/// A touch on the jewel: the first touch picks it, a touch on a neighbour swaps the two.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{
		battleField.jewelTouched(this);
	}

	/// <summary>
	/// A short pop of the square each time a match is found over it.
	/// </summary>
	public void patternFoundAnimation()
	{
		transform.DOPunchScale(Vector3.one * 0.1f, 0.2f, 1, 1f);
	}

	void frost()
	{
		StartCoroutine(jewel.frost());
	}

	void deFrost()
	{
		StartCoroutine(jewel.deFrost());
	}

	void rock()
	{
		StartCoroutine(jewel.rock());
	}

	void deRock()
	{
		StartCoroutine(jewel.deRock());
	}
}
