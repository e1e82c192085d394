/*
 * Sweeps this object's local x from -180 to 180 every four seconds in a restarting iTween loop,
 * begun after the snap to -180 on enable and stopped on disable.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BattleFieldJewelGlintMove : MonoBehaviour
{
	private Image glint;

	private int tweenId;

	private void OnEnable()
	{
		glint = GetComponent<Image>();
        transform.localPosition = new Vector3(-180, transform.localPosition.y, transform.localPosition.z);
        StartMove();
    }

	private void OnDisable()
	{
        StopMove();
    }

    void StartMove()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", 180f, "islocal", true, "time", 4f, "looptype", iTween.LoopType.loop));
    }

    void StopMove()
    {
        iTween.Stop(gameObject);
    }
}
