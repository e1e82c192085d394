/*
 * Builds the scrollable list of all arenas once, then compares the user's arena level with the
 * value kept in PlayerPrefs from the last visit. With no change, the list snaps to that arena and
 * is hidden. With a change, it opens, scrolls from the old arena to the new one and, on the first
 * move from arena 1 to 2, shows a tutorial bubble. oldArenaLevel, newArenaLevel and
 * showArenaChange carry this decision from CheckAndInit to Show.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ArenaScrollController : MonoBehaviour {
	public ArenaScrollReferences references;

	private GameObject cachedArenaDetailCell;
	private bool initialized;
	private bool showArenaChange;
	private string ARENA_LEVEL_KEY = "ARENA_LEVEL_KEY";
	private string SHOW_FIRST_ARENA_LEVELUP = "SHOW_FIRST_ARENA_LEVELUP";
	/// <summary>
	/// These inspector defaults are replaced in CheckAndInit before any use.
	/// </summary>
	public int oldArenaLevel = 2;
	public int newArenaLevel = 3;

	// Use this for initialization
	void Start () {
		CheckAndInit ();
	}

	private void CheckAndInit()
	{
		if (initialized)
			return;

		initialized = true;

		references.parentObject.transform.localScale = Vector3.one;

		var allArenas = DBManager.GetAllArenas ();

		// Arena keys must run without gaps from "1" to Count; a missing key would throw on lookup.
		for (int i = 1; i <= allArenas.Count; i++) {
			var cell = GetCachedArenaCell ();
			cell.transform.parent = references.scrollContent.transform;
			cell.transform.localPosition = Vector2.zero;
			cell.transform.localScale = Vector2.one;

			var cellController = cell.GetComponent<ArenaScrollCellController> ();

			cellController.ArenaNumber = i;

			cellController.Init (allArenas [i.ToString ()]);
		}

		newArenaLevel = UserProfile.GetUserProfile ().ArenaLevel;
		// Levels below 1 are treated as arena 1.
		newArenaLevel = newArenaLevel >= 1 ? newArenaLevel : 1;
		oldArenaLevel = PlayerPrefs.GetInt (ARENA_LEVEL_KEY, -1);
		// -1 marks the first run: the current level is saved and no change is animated.
		if (oldArenaLevel == -1) {
			oldArenaLevel = newArenaLevel;
			PlayerPrefs.SetInt (ARENA_LEVEL_KEY, newArenaLevel);
			PlayerPrefs.Save ();
		} else if (oldArenaLevel != newArenaLevel) {
			PlayerPrefs.SetInt (ARENA_LEVEL_KEY, newArenaLevel);
			PlayerPrefs.Save ();
			showArenaChange = true;
		}

		// When no change is shown, the snap is followed by Hide, so the panel starts closed.
		SnapCellAtOrigin (!showArenaChange);

		if (showArenaChange) {
			// Show is delayed by 0.05 s, so it runs after the zero-length snap tween has been
			// applied.
			DOTween.Sequence ().InsertCallback (0.05f, () => Show ());
		}

	}

	void SnapCellAtOrigin(bool callHide){
		// Forces the layout so child positions are current before they are measured.
		Canvas.ForceUpdateCanvases();

		int currentArena = oldArenaLevel;
		currentArena = currentArena >= 1 ? currentArena : 1;
		// For oldArenaLevel 3 this picks child 3; for level 1 it picks child 0.
		int childIndex = currentArena == 1 ? 0 : currentArena;
		var childTransform = references.scrollContent.transform.GetChild(childIndex);
		// The offset between the content origin and the chosen child in this object's local space;
		// moving the content's local Y by it brings that child to where the origin was.
		Vector2 diff = (Vector2)transform.InverseTransformPoint(references.scrollContent.transform.position) - (Vector2)transform.InverseTransformPoint(childTransform.position);

		if(callHide)
		{
			DOTween.Sequence()
				.Append(references.scrollContent.transform.DOLocalMoveY(diff.y, 0f))
				.AppendCallback(()=>Hide())
				.Play();
		}
		else
		{
			DOTween.Sequence()
				.Append(references.scrollContent.transform.DOLocalMoveY(diff.y, 0f))
				.Play();
		}
	}

	private GameObject GetCachedArenaCell () {
		if (cachedArenaDetailCell == null) {
			cachedArenaDetailCell = Resources.Load ("ArenaDetailCell") as GameObject;
		}
		return Instantiate (cachedArenaDetailCell);
	}
	
	private void Update () {
		// The Escape key closes the panel.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Hide();
		}
	}

	public void Show(){
		references.parentObject.SetActive (true);
		if (showArenaChange) {
			AnimateArenaChange ();
			// The flag is cleared, so the change animates only once per detected change.
			showArenaChange = false;
		}
	}

	private void AnimateArenaChange(){
		Canvas.ForceUpdateCanvases();
		// Uses the same child index rule as the snap: level 4 scrolls to child 4, easing out over
		// 2 s after a 0.5 s pause.
		var childTransform = references.scrollContent.transform.GetChild(newArenaLevel);
		Vector2 diff = (Vector2)transform.InverseTransformPoint(references.scrollContent.transform.position) - (Vector2)transform.InverseTransformPoint (childTransform.position);
		DOTween.Sequence ()
			.AppendInterval (0.5f)
			.Append(references.scrollContent.transform.DOLocalMoveY (diff.y, 2f).SetEase(Ease.OutExpo))
			.Play();
		// The tutorial appears only for a change from exactly 1 to 2, and only if its PlayerPrefs
		// flag was never set.
		if (oldArenaLevel == 1 && newArenaLevel == 2) {
			var firstTime = PlayerPrefs.GetInt (SHOW_FIRST_ARENA_LEVELUP, -1);
			if(firstTime == -1)
			{
				PlayerPrefs.SetInt (SHOW_FIRST_ARENA_LEVELUP, 1);
				PlayerPrefs.Save ();
				DOTween.Sequence ()
					.InsertCallback (2f, () => ShowTutorialBubble ())
					.Play();
			}
		}
	}

	private void ShowTutorialBubble()
	{
		references.tutorialBubble.Show();
	}

	public void Hide(){
		// Passing false keeps SnapCellAtOrigin from calling Hide again.
		SnapCellAtOrigin (false);
		references.parentObject.SetActive (false);
		references.tutorialBubble.Hide ();
	}
}
