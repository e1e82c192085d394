using UnityEngine;

/// <summary>
/// Scene-side base of a tutorial: the blocker that stops taps outside the tutorial and the dimmer
/// over the screen, and a delayed step forward.
/// </summary>
public class BaseTutorialReference : MonoBehaviour
{
	public GameObject blocker;
	public GameObject dimmer;

	public void EnableBlocker()
	{
		blocker.SetActive(true);
	}

	public void DisableBlocker()
	{
		blocker.SetActive(false);
	}

	public void EnableDimmer()
	{
		dimmer.SetActive(true);
	}

	public void DisableDimmer()
	{
		dimmer.SetActive(false);
	}

	/// <summary>
	/// Calls the tutorial's nextStep after the given seconds; Invoke finds it by name on the
	/// subclass. A second call before then (a cascade scoring again) restarts the wait, so the
	/// step moves on once.
	/// </summary>
	public void nextStepAfterTime(float time)
	{
		CancelInvoke("nextStep");
		Invoke("nextStep", time);
	}
}
