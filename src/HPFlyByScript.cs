using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HP change that rises from an HP bar ("+40" green, "-30" red), then fades and removes itself.
/// </summary>
public class HPFlyByScript : MonoBehaviour
{
	public Text valueLbl;

	public IEnumerator Show(int hpAmount)
	{
		valueLbl.text = (hpAmount > 0 ? "+" : string.Empty) + hpAmount;
		valueLbl.color = hpAmount > 0 ? Color.green : Color.red;
		transform.DOLocalMoveY(transform.localPosition.y + 60f, 1f);
		yield return new WaitForSeconds(1f);
		valueLbl.DOFade(0f, 0.3f);
		yield return new WaitForSeconds(0.3f);
		Destroy(gameObject);
	}
}
