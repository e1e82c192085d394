/*
 * Flips an Animator between up and down: once Start caches the hash of the integer "state"
 * parameter, each end callback sets that parameter to the opposite direction.
 */
using UnityEngine;

[RequireComponent (typeof(Animator))]
public class GlintAnim : MonoBehaviour {
	public Animator animator;
    int animatorState = -1;

	enum State{
		NONE=0,
		Up,
		Down
	}

	// Use this for initialization
	void Start () {
		if (animator == null) {
			animator = GetComponent<Animator> ();
		}
		animatorState = Animator.StringToHash ("state");
	}

	public void GoingUpEnd(){
		animator.SetInteger (animatorState,(int)State.Down);
	}

	public void GoingDownEnd(){
		animator.SetInteger (animatorState,(int)State.Up);
	}
}
