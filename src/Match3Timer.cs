using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down whole seconds on its label (in M3Utils.GetTimeFrom form) and calls timerEndCallback
/// once the time is up. SetStartTime sets the time left; StartTimer runs the countdown.
/// </summary>
public class Match3Timer : MonoBehaviour
{
	public Text timerLbl;
	public Action timerEndCallback;

	private int remainingTime;
	private Coroutine timerCoroutine;

	public void SetStartTime(int timeInSeconds)
	{
		remainingTime = timeInSeconds;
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
			yield return new WaitForSeconds(1f);
			remainingTime--;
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
