/*
 * Plays a tap sound, then passes the arena info click on to the controller.
 */
using UnityEngine;

public class ArenaEvents : MonoBehaviour {

	public ArenaController controller;

	public void ArenaInfoClicked(){
		SoundManager.PlaySoundUI ("General_Taps");
		controller.ArenaInfoClicked ();
	}
}
