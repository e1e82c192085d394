/*
 * Listens for character animation events and, for the skill animation only, turns its Start, Hit
 * and End markers into battle effects. Start and End fade the top light over the caster's slot in
 * and out, and Hit picks a branch by the caster's special skill. Board skills (freeze, rock, combo
 * tiles, drag speed) first play a board effect here and then run the caster's SkillFunctionBase.
 * The other skills only run their own skill component. Board effects are told whether the caster
 * is the local human, while the other skills also count an AI player as local.
 */
using UnityEngine;

using CharacterAnimState = CardHero.CharacterAnimState;


public class BattleFieldSFX : MonoBehaviour {

	BattleField battleField;
	CardField cardField;
	private BoardFreezeSFX boardFreeze;
	private BoardRockSFX boardRock;

	/// <summary>
	/// Finds the shared battle and card fields by tag and the board effect objects by name. If any
	/// of these objects is missing, calling GetComponent on the null result throws here.
	/// </summary>
	void Start () {
		battleField = GameObject.FindGameObjectWithTag("BattleField").GetComponent <BattleField>();
		cardField = GameObject.FindGameObjectWithTag("CardField").GetComponent <CardField>();

		boardFreeze = GameObject.Find("BoardFreeze").GetComponent<BoardFreezeSFX>();
		boardRock = GameObject.Find("BoardRock").GetComponent<BoardRockSFX>();
	}

	/// <summary>
	/// Subscription follows the enabled state, so a disabled object receives no animation events.
	/// </summary>
	private void OnEnable() {
		// Subscribe to Character Animation event
		Events.EventManager.Instance.CharacterAnimationEventHandler += OnCharacterAnimationEvent;
	}

	private void OnDisable() {
		// Unsubscribe from Character Animation event
		if(Events.EventManager.Instance) {
			Events.EventManager.Instance.CharacterAnimationEventHandler -= OnCharacterAnimationEvent;
		}
	}

	private void OnCharacterAnimationEvent(object gsender, Events.CharacterAnimationEventArgs args) {
		string animName = args.AnimationName;

		// Events from every other animation are ignored.
		if (animName != CharacterAnimations.Anim_Skill) {
			return;
		}

		string animEventName = args.AnimationEventName;
		CardHero sender = (CardHero)gsender;
		// There are two notions of local here: isLocalCard is true for the local human or for an
		// AI player, while isLocalUseCard is true only for the local human. For example, an AI
		// hero casting Heal gets true, but the same AI casting Board Freeze gets false.
		bool isLocalCard = sender.brigade.player.IsLocalPlayer || sender.brigade.player.isAIPlayer;
		bool isLocalUseCard = sender.brigade.player.IsLocalPlayer;
		switch (animEventName) {
			case CharacterAnimations.Event_Start:
				cardField.lightFromTop.LightFadeIn(sender.index, isLocalUseCard);
				break;
			case CharacterAnimations.Event_Hit:
				// Board skills pass isLocalUseCard and run SkillFunctionBase after the visual. A
				// skill value with no case does nothing on Hit.
				switch (sender.specialSkill) {
					case SpecialSkill.BoardFreeze: // Board Freeze
						BoardFreeze(sender, animEventName, animName, isLocalUseCard);
						sender.GetComponent< SkillFunctionBase >().execSkill( isLocalUseCard );
						break;
					case SpecialSkill.BoardRock: // Board Rock
						BoardRock(sender, animEventName, animName, isLocalUseCard);
						sender.GetComponent< SkillFunctionBase >().execSkill( isLocalUseCard );
						break;
					case SpecialSkill.BoardComboTiles: // BoardComboTile
						BoardComboTile(sender, animEventName, animName, isLocalUseCard);
						sender.GetComponent< SkillFunctionBase >().execSkill( isLocalUseCard );
						break;
					case SpecialSkill.BoardAlterSpeed: // Board Alter Speed
						BoardAlterSpeed(sender, animEventName, animName, isLocalUseCard);
						sender.GetComponent< SkillFunctionBase >().execSkill( isLocalUseCard );
						break;
					case SpecialSkill.StealMana: // Steal Mana
						sender.GetComponent< SkillFunctionStealMana >().execSkill( isLocalCard );
						break;
					case SpecialSkill.StealMoves: // Steal Moves
						sender.GetComponent< SkillFunctionStealMoves >().execSkill( isLocalCard );
						break;
					case SpecialSkill.AddMoves: // Add Moves
						sender.GetComponent< SkillFunctionAddMoves >().execSkill( isLocalCard );
						break;
					case SpecialSkill.Heal: // Heal
						sender.GetComponent< SkillFunctionHeal >().execSkill( isLocalCard );
						break;
					case SpecialSkill.HealPercentage: // Heal Percentage
						sender.GetComponent< SkillFunctionHealPercentage >().execSkill( isLocalCard );
						break;
					case SpecialSkill.Attack: // Attack
						sender.GetComponent< SkillFunctionAttack >().execSkill( isLocalCard );
						break;
					case SpecialSkill.BoostAttack: // Boost Attack
						sender.GetComponent< SkillFunctionBoostAttack >().execSkill( isLocalCard );
						break;
					// The Defense skill runs the decrease-attack component.
					case SpecialSkill.Defense: // Defense
						sender.GetComponent< SkillFunctionDecreaseAttack >().execSkill( isLocalCard );
						break;
					case SpecialSkill.StealHP: // Steal HP
						sender.GetComponent< SkillFunctionStealHP >().execSkill( isLocalCard );
						break;
				}
				break;
			case CharacterAnimations.Event_End:
				cardField.lightFromTop.LightFadeOut(sender.index, isLocalUseCard);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// The cached effect is looked up again by name if Start did not find it or it has since been
	/// destroyed.
	/// </summary>
	void BoardFreeze(CardHero sender, string animEventName, string animName, bool isLocalCard) {
		if (boardFreeze == null) {
			boardFreeze = GameObject.Find("BoardFreeze").GetComponent<BoardFreezeSFX>();
		}
		boardFreeze.playEffect (sender, animEventName, animName, isLocalCard);
	}

	void BoardRock(CardHero sender, string animEventName, string animName, bool isLocalCard) {
		if (boardRock == null) {
			boardRock = GameObject.Find("BoardRock").GetComponent<BoardRockSFX>();
		}
		boardRock.playEffect (sender, animEventName, animName, isLocalCard);
	}

	/// <summary>
	/// Applies the caster's board speed factor straight to the battle field. The local flag is not
	/// used, so the same factor applies whoever casts.
	/// </summary>
	void BoardAlterSpeed(CardHero sender, string animEventName, string animName, bool isLocalCard) {
		SkillFunctionAlterBoardDrag skill = sender.GetComponent<SkillFunctionAlterBoardDrag>();

		battleField.AlterBoardDragSpeed (skill.BoardSpeedFactor);
	}


	/// <summary>
	/// The combo tile effect sits on the caster itself, not on a shared scene object.
	/// </summary>
	void BoardComboTile(CardHero sender, string animEventName, string animName, bool isLocalCard) {
		sender.GetComponent< BoardComboTilesSFX >().playEffect (sender, animEventName, animName, isLocalCard);
	}
}
