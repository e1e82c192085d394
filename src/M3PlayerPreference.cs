/*
 * Wipes every key this app stored in Unity's PlayerPrefs, through one static call.
 */
using UnityEngine;

public class M3PlayerPreference {
	public static void ClearPlayePref(){
		PlayerPrefs.DeleteAll ();
	}
}
