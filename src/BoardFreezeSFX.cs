/*
 * Plays the board freeze skill: a flash, a screen shake, frost overlays and frost on the opposing
 * heroes, and then it schedules its own end. When the caster is not the local human, the local
 * board's drag speed is changed by the skill's factor and its cells are frosted row by row. When
 * the local human casts against an AI, the AI is stopped for the duration plus one second. Against
 * a human opponent only the overlays show. stopEffect removes the hero frost and restores board
 * speed shortly after.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

using CharacterAnimState = CardHero.CharacterAnimState;

public class BoardFreezeSFX : MonoBehaviour {

	public static float Time_Frost_In = 0.4f;
	public static float Time_Frost_Out = 1.4f;

	private BattleField _battleField;
	private CardField _cardField;
	private CardHero _card;
	private bool _isLocal;
	private bool isAIPlayer;
	private bool TESTING = false;

	public Image fullScreenFlash;
	public Image frost1;
	public Image frost2;

	void Start () {
		if (TESTING) {
			Debug.LogError("Testing BOARD FREEZE Is enabled");
		}

		_battleField = GameObject.FindGameObjectWithTag("BattleField").GetComponent <BattleField>();
		_cardField = GameObject.FindGameObjectWithTag("CardField").GetComponent <CardField>();

		fullScreenFlash.DOFade (0f, 0f);
		frost1.DOFade (0f, 0f);
		frost2.DOFade (0f, 0f);
	}

	/// <summary>
	/// When the caster lacks SkillFunctionAlterBoardDrag, the defaults are 6 s and a factor of 0.
	/// With 6 s, stopEffect runs after 7 s.
	/// </summary>
	public void playEffect(CardHero sender, string animEventName, string animName, bool isLocalCard) {
		_isLocal = isLocalCard;
		isAIPlayer = sender.brigade.player.isAIPlayer;
		_card = sender;

		_startEffect();
		float duration;
		float boardSpeedFactor;
		JewelType jt;
		SkillFunctionAlterBoardDrag skill = _card.GetComponent<SkillFunctionAlterBoardDrag>();
		if (skill) {
			duration = skill.TimeDuration;
			boardSpeedFactor = skill.BoardSpeedFactor;
			jt = skill.TileType;
		} else
		{
			duration = 6f;
			boardSpeedFactor = 0f;
			jt = JewelType.ALL;
		}

		if (!_isLocal || isAIPlayer || TESTING) {
			_battleField.AlterBoardDragSpeed (boardSpeedFactor);
			Invoke ("stopEffect", duration + 1f);
		} else {
			HeroBrigade b = _card.brigade.opponentBrigade;
			bool slowAIOnly = b.player.isAIPlayer;

			if (slowAIOnly) {
				Invoke ("stopEffect", duration + 1f);
				FadeOutFrost (Time_Frost_Out, duration + 1f);

				// StartAI is invoked on the brigade after the same 7 s (for a 6 s duration), so
				// the AI resumes when the effect stops.
				b.StopAI();
				b.Invoke("StartAI", duration + 1f);
			} else {
				// Against a human opponent only the local frost overlay shows, fading after 0.5 s;
				// stopEffect takes the frost off its heroes here.
				Invoke ("stopEffect", duration + 1f);
				FadeOutFrost (Time_Frost_Out, 0.5f);
			}
		}
	}

	public void stopEffect() {
		// Board speed is restored 1.4 s (1 + Time_Frost_In) after stopEffect, which is 8.4 s after
		// casting when the duration is 6 s.
		_battleField.Invoke ("AlterBoardDragSpeedEnd", 1f + Time_Frost_In);
		float t = Time_Frost_Out;

		foreach (CardHero h in _card.brigade.opponentBrigade.heros) {
			h.heroView.deFrost();
		}

		bool slowAIOnly = _card.brigade.opponentBrigade.player.isAIPlayer;

		// Overlays and cell frost are cleared here only against a human opponent. Against an AI,
		// playEffect has already scheduled the overlays to fade.
		if (!slowAIOnly) {
			FadeOutFrost (t, 0.1f);
			for (int row = _battleField.RowCount - 1; row > -1; row--) {
				var cells = _battleField.getRow(row);
				float timeDelay = 0.05f;
				var thisDelay = timeDelay;
				foreach (BattleFieldCell c in cells) {
					c.Invoke("deFrost", thisDelay);
				}
				thisDelay += timeDelay;
			}
		}
	}

	private void _startEffect() {
		SoundManager.PlaySound ("Board_Freeze");
		fullScreenFlash.color = Color.white;
		fullScreenFlash.DOFade (0f, 0f);

		_cardField.ShakeViolent();

		float time = 0.1f;
		_flashScreen(time);
		FadeInFrost(Time_Frost_In, time);

		if (!_isLocal || TESTING) {
			for (int row = _battleField.RowCount - 1; row > -1; row--) {
				float timeDelay = 0.05f;
				var thisDelay = timeDelay;
				var cells = _battleField.getRow(row);
				foreach (BattleFieldCell c in cells) {
					c.Invoke("frost", thisDelay);
				}
				thisDelay += timeDelay;
			}
		}

		foreach (CardHero h in _card.brigade.opponentBrigade.heros) {
			h.heroView.frost();
		}
	}

	/// <summary>
	/// With time 0.1 the flash peaks at 0.1 s, holds for 0.1 s and is gone at 0.3 s.
	/// </summary>
	private void _flashScreen (float time) {
		fullScreenFlash.DOFade (1f, time).OnComplete(
			() => {
				fullScreenFlash.DOFade (0f, time).SetDelay (time);
			});
	}

	/// <summary>
	/// frost1 fades in at once and frost2 starts after the delay, so with (0.4, 0.1) frost2 is full
	/// at 0.5 s.
	/// </summary>
	private void FadeInFrost (float duration, float delay) {
		frost2.DOFade (1f, duration).SetDelay(delay);
		frost1.DOFade (1f, duration);
	}

	private void FadeOutFrost (float duration, float delay) {
		frost2.DOFade (0f, duration).SetDelay(delay);
		frost1.DOFade (0f, duration).SetDelay(delay);
	}
}
