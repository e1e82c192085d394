/*
 * Fills the arena header with the player's current arena title, number and image on start, and
 * opens the arena scroll list when the info button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArenaController : MonoBehaviour {

	public ArenaReferences references;

	// Use this for initialization
	void Start () {
		var allArenas = DBManager.GetAllArenas();

		var userProfile = UserProfile.GetUserProfile ();

		// A stored level of 0 is shown as arena 1 before the lookup.
		int arenaLevel = userProfile.ArenaLevel == 0 ? 1 : userProfile.ArenaLevel;

		// Arenas are keyed by level as a string, so level 3 reads key "3".
		var arenaDetail = allArenas [arenaLevel.ToString ()];

		references.arenaTitle.text = arenaDetail.ArenaName;
		references.arenaNumber.text = "Arena " + arenaLevel;
		references.arenaImage.sprite = Resources.Load<Sprite> ("arena" + arenaDetail.Id);
	}

	public void ArenaInfoClicked(){
		var arenaScrollController = references.arenaScrollDetailReferences.gameObject.GetComponent<ArenaScrollController> ();

		arenaScrollController.Show ();
	}
}
