/*
 * Plays the board rock skill, built like the freeze effect but without frost overlays: a sound, a
 * flash, a shake, rock on the opposing heroes, and a scheduled stopEffect. When the caster is not
 * the local human, the local board's drag speed is changed and its cells are rocked row by row.
 * When the local human casts against an AI, the AI brigade is slowed until the effect ends.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

using CharacterAnimState = CardHero.CharacterAnimState;

public class BoardRockSFX : MonoBehaviour {

	public static float Time_Rock_In = 0.4f;
	public static float Time_Rock_Out = 1.4f;

	private BattleField _battleField;
	private CardField _cardField;
	private CardHero _card;
	private bool _isLocal;
	private bool isAIPlayer;
	private bool TESTING = false;

	public Image fullScreenFlash;

	void Start () {
		if (TESTING) {
			Debug.LogError("Testing BoardRockSFX Is enabled");
		}

		_battleField = GameObject.FindGameObjectWithTag("BattleField").GetComponent <BattleField>();
		_cardField = GameObject.FindGameObjectWithTag("CardField").GetComponent <CardField>();

		fullScreenFlash.DOFade (0f, 0f);
	}

	/// <summary>
	/// When the caster lacks SkillFunctionAlterBoardDrag, the defaults are 6 s and a factor of 1,
	/// unlike the freeze effect's factor of 0.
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
			boardSpeedFactor = 1f;
			jt = JewelType.ALL;
		}

		if (!_isLocal || isAIPlayer || TESTING) {
			_battleField.AlterBoardDragSpeed (boardSpeedFactor);


			Invoke ("stopEffect", duration + 1f);
		} else {
			HeroBrigade b = _card.brigade.opponentBrigade;

			bool slowAIOnly = b.player.isAIPlayer;

			// Against a human opponent only stopEffect is scheduled, to take the rock off its heroes
			// here.
			if (slowAIOnly) {
				Invoke ("stopEffect", duration + 1f);

				// RestoreAISpeed runs on the brigade at duration + 1 s, the same moment as
				// stopEffect, which is 7 s for a 6 s duration.
				b.SlowDownAI();
				b.Invoke("RestoreAISpeed", duration + 1f);
			} else {
				Invoke ("stopEffect", duration + 1f);
			}
		}
	}

	

	public void stopEffect() {
		// Board speed is restored 2.4 s (1 + Time_Rock_Out) after stopEffect.
		_battleField.Invoke ("AlterBoardDragSpeedEnd", 1f + Time_Rock_Out);

		foreach (CardHero h in _card.brigade.opponentBrigade.heros) {
			h.heroView.deRock();
		}

		bool slowAIOnly = _card.brigade.opponentBrigade.player.isAIPlayer;

		// Cells are un-rocked only when the opposing player is not an AI.
		if (!slowAIOnly) {
			for (int row = _battleField.RowCount - 1; row > -1; row--) {
				var cells = _battleField.getRow(row);
				float timeDelay = 0.05f;
				var thisDelay = timeDelay;
				foreach (BattleFieldCell c in cells) {
					c.Invoke("deRock", thisDelay);
				}
				thisDelay += timeDelay;
			}
		}
	}

	private void _startEffect() {
		SoundManager.PlaySound ("Board_Rock");
		fullScreenFlash.color = Color.white;
		fullScreenFlash.DOFade (0f, 0f);

		_cardField.ShakeViolent();

		float time = 0.1f;
		_flashScreen(time);

		// Cells are rocked only when the caster is not the local human, which matches the board
		// slowdown in playEffect.
		if (!_isLocal || TESTING) {
			for (int row = _battleField.RowCount - 1; row > -1; row--) {
				float timeDelay = 0.05f;
				var thisDelay = timeDelay;
				var cells = _battleField.getRow(row);
				foreach (BattleFieldCell c in cells) {
					c.Invoke("rock", thisDelay);
				}
				thisDelay += timeDelay;
			}
		}

		foreach (CardHero h in _card.brigade.opponentBrigade.heros) {
			h.heroView.rock();
		}
	}

	private void _flashScreen (float time) {
		fullScreenFlash.DOFade (1f, time).OnComplete(
			() => {
				fullScreenFlash.DOFade (0f, time).SetDelay (time);
			});
	}
}
