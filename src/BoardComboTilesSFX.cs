/*
 * Plays the combo-tile skill for a local caster by shaking the card field and then turning
 * randomly chosen single-break jewels of the skill's jewel type into jewel eliminator tiles, one
 * at a time. playEffect reads the type and tile count from the caster's
 * SkillFunctionCreateComboTiles and starts the coroutine that does the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

using CharacterAnimState = CardHero.CharacterAnimState;

public class BoardComboTilesSFX : MonoBehaviour {

	private BattleField _battleField;
	private CardField _cardField;
	private CardHero _card;
	private bool _isLocal;

	public Image fullScreenFlash;

	private JewelType jt = JewelType.ALL;
	private int numOfTiles = 2;

	void Start () {
		_battleField = GameObject.FindGameObjectWithTag("BattleField").GetComponent <BattleField>();
		_cardField = GameObject.FindGameObjectWithTag("CardField").GetComponent <CardField>();

		fullScreenFlash.DOFade (0f, 0f);
	}

	public void playEffect(CardHero sender, string animEventName, string animName, bool isLocalCard) {
		// Nothing happens when the caster is not local.
		if (isLocalCard) {
			_card = sender;
			_isLocal = isLocalCard;
			fullScreenFlash = GameObject.Find("FullScreenFlash").GetComponent <Image>();

			if (_isLocal) {
				SkillFunctionCreateComboTiles skill = _card.GetComponent<SkillFunctionCreateComboTiles>();
				jt = skill.typeOfJewelsToConvert;
				numOfTiles = skill.numberOfTilesToConvert;

				StartCoroutine(_startEffect());
			}
		}
	}


	IEnumerator _startEffect() {
		fullScreenFlash.color = Color.white;
		fullScreenFlash.DOFade (0f, 0f);

		_cardField.ShakeViolent();

		float time = 0.1f;
		StartCoroutine( _flashScreen(time) );

		// A count of zero or less falls back to two tiles. The field keeps the changed value until
		// the next playEffect overwrites it.
		if (numOfTiles <= 0) {
			numOfTiles = 2;
		}

		List<BattleFieldCell> cells = _battleField.getCellsWithJewelType (jt);
		cells.RemoveAll(cell => cell.jewel.breakType != JewelBreakType.SingleBreak);
		List<BattleFieldCell> selected = new List<BattleFieldCell>(numOfTiles);
		// The count is clamped to the number of candidates so that the random loop can finish. For
		// example, asking for 5 tiles with 3 candidates converts all 3.
		numOfTiles = Mathf.Clamp (numOfTiles, 0, cells.Count);
		if (cells.Count > 0) {
			while (selected.Count < numOfTiles) {
				// Picks cells by random index and rejects repeats, so it keeps looping until
				// enough distinct cells are drawn.
				BattleFieldCell cell = cells[ UnityEngine.Random.Range(0, cells.Count) ];
				if (cell.jewel.breakType == JewelBreakType.SingleBreak) {
					if (!selected.Contains(cell)) {
						selected.Add (cell);
					}
				}                


			}

			foreach (BattleFieldCell cell in selected) {
				cell.jewel.CreateComboTileForSkill(JewelBreakType.JewelEliminator);
				// This is a real-time wait, so the 0.15 s spacing between conversions ignores
				// Time.timeScale.
				yield return new WaitForSecondsRealtime(0.15f);
			}
		}
	}

	IEnumerator _flashScreen(float time) {

		yield return null;
	}
}
