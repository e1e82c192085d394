/*
 * Gives the battle swords icon a scale punch when the game starts and a rotation punch when it
 * ends. Each handler unsubscribes itself on its first call, so each punch plays once per enable.
 */
using Events;
using UnityEngine;
using System;

public class BattleSwordsIcon : MonoBehaviour {

	private void OnEnable() {
		Events.EventManager.Instance.GameStartEventHandler += OnGameStart;
		Events.EventManager.Instance.GameEndEventHandler += OnGameEnd;
	}

	private void OnDisable() {
		if (Events.EventManager.Instance != null) {
			Events.EventManager.Instance.GameStartEventHandler -= OnGameStart;
			Events.EventManager.Instance.GameEndEventHandler -= OnGameEnd;
		}
	}

	private void OnGameStart (System.Object sender, System.EventArgs e) {
		Events.EventManager.Instance.GameStartEventHandler -= OnGameStart;
		// Punches by 1.02 on each axis over 1.3 seconds.
		iTween.PunchScale(gameObject, Vector3.one * 1.02f, 1.3f);
	}

	private void OnGameEnd (System.Object sender, System.EventArgs e) {
		Events.EventManager.Instance.GameEndEventHandler -= OnGameEnd;
		iTween.PunchRotation(gameObject, new Vector3(0f,0f,10f), 1.3f);
	}
}
