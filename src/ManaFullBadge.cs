/*
 * Shows a badge flying into place. StartAnimation shrinks the object, copies the source badge
 * sprite and shows the parent. After 0.6 s the badge appears over the source's screen position,
 * pops in scale and moves to the parent, where EndAnimation snaps it. SkillUsed hides all of it
 * again.
 */
using UnityEngine;
using DG.Tweening;

[RequireComponent (typeof(Animator))]
public class ManaFullBadge : MonoBehaviour {
	public UnityEngine.UI.Image actualBadge,badge;
	public UnityEngine.UI.Text leader;

	public Transform _parent;
	Vector3 endPos;

	public void StartAnimation(){
		transform.DOScale (Vector3.one * .5f, 0);
		badge.sprite = actualBadge.sprite;
		_parent.gameObject.SetActive (true);
		_parent.SetAsLastSibling ();
		Invoke ("_startAnimation", .6f);
	}

	private void _startAnimation(){
		badge.enabled = true;
		transform.position = Camera.main.WorldToScreenPoint (actualBadge.transform.position);
		if (leader != null) {
			leader.enabled = true;
		}
		transform.DOScale (Vector3.one * 2, 0.3f).SetEase (Ease.InCirc).OnStepComplete (()=>{
			transform.DOScale (Vector3.one * .8f, 0.7f);
		});
		endPos = _parent.position;
		iTween.MoveTo (gameObject, iTween.Hash ("position", endPos, "time", 1f,
			"islocal", false, "easetype", iTween.EaseType.easeInCirc, "oncomplete", "EndAnimation"));
	}

	void EndAnimation(){
		transform.position = _parent.position;
	}

	public void SkillUsed(){
		// Drops a delayed start that is still pending, so the badge cannot reappear after it has
		// been hidden.
		CancelInvoke ("_startAnimation");
		_parent.gameObject.SetActive (false);
		badge.enabled = false;
		if (leader != null) {
			leader.enabled = false;
		}
	}	
}
