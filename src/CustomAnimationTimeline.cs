using System;
using UnityEngine;

/// <summary>
/// An effect's timeline: it plays for its length each time its object is switched on, then reports
/// its end to animationCompleteCallback.
/// </summary>
public class CustomAnimationTimeline : MonoBehaviour
{
	public float length = 0.5f;

	public Action animationCompleteCallback;

	float elapsed;

	void OnEnable()
	{
		elapsed = 0f;
	}

	void Update()
	{
		if (elapsed >= length)
			return;
		elapsed += Time.deltaTime;
		if (elapsed >= length && animationCompleteCallback != null)
			animationCompleteCallback();
	}
}
