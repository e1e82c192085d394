using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down whole seconds on its label (in M3Utils.GetTimeFrom form) and calls timerEndCallback
/// once the time is up. SetStartTime sets the time left (its end time); StartTimer runs the countdown.
/// </summary>
public class Match3Timer : MonoBehaviour
{
	public Text timerLbl;
	public Action timerEndCallback;

	private int remainingTime;
	private float endTime;
	private Coroutine timerCoroutine;

	public void SetStartTime(int timeInSeconds)
	{
		remainingTime = timeInSeconds;
		endTime = Time.realtimeSinceStartup + timeInSeconds;
		timerLbl.text = M3Utils.GetTimeFrom(remainingTime);
	}

	/// <summary>
	/// A countdown already running is stopped first, so only one ever writes the label.
	/// </summary>
	public void StartTimer()
	{
		CheckAndStopCoroutine();
		timerCoroutine = StartCoroutine(CountDown());
	}

	public void CheckAndStopCoroutine()
	{
		if (timerCoroutine != null)
		{
			StopCoroutine(timerCoroutine);
			timerCoroutine = null;
		}
	}

	private IEnumerator CountDown()
	{
		while (remainingTime > 0)
		{
			timerLbl.text = M3Utils.GetTimeFrom(remainingTime);
			// Each tick waits to the next whole second left and reads what is left from the end time,
			// so a wait's overrun does not add up.
			yield return new WaitForSecondsRealtime(endTime - Time.realtimeSinceStartup - (remainingTime - 1));
			remainingTime = Mathf.CeilToInt(endTime - Time.realtimeSinceStartup);
		}
		remainingTime = 0;
		timerLbl.text = M3Utils.GetTimeFrom(remainingTime);
		timerCoroutine = null;
		if (timerEndCallback != null)
		{
			timerEndCallback();
		}
	}
}
