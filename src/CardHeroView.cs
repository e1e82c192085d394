using System;
using System.Collections;
using Events;
using UnityEngine;

/// <summary>
/// A hero card's look on the card field: its chibi animation (the animator plays the CATL states)
/// and the overlays of its side's boost and shield. An animation's named points (hit, skill, end)
/// are raised as EventManager.CharacterAnimationEvent, which the HP bars and the skills follow.
/// </summary>
public class CardHeroView : MonoBehaviour
{
	public CardHero card;

	public Animator animator;

	public GameObject boostOverlay;

	public GameObject shieldOverlay;

	/// <summary>The hero's animation set: its MetaHero's animation id.</summary>
	public void LoadChibiAnimation(MetaHero metaHero)
	{
		animator.name = metaHero.AnimationId;
		play(CATL.Anim_Idle);
	}

	/// <summary>How long an attack or a skill plays before its hit or skill point.</summary>
	const float ACTION_TIME = 0.5f;

	void play(string animationName)
	{
		animator.Play(animationName);
		EventManager.Instance.CharacterAnimationEvent(card, CATL.Event_Start, animationName);
	}

	/// <summary>Plays the action; at its point (the hit, the skill) and at its end the event is raised, then the hero idles.</summary>
	IEnumerator playAction(string animationName, string pointName)
	{
		play(animationName);
		yield return new WaitForSeconds(ACTION_TIME);
		EventManager.Instance.CharacterAnimationEvent(card, pointName, animationName);
		EventManager.Instance.CharacterAnimationEvent(card, CATL.Event_End, animationName);
		animator.Play(CATL.Anim_Idle);
	}

	/// <summary>The leader strikes: the opponent's HP bar follows the hit.</summary>
	public void playAttackAnimation()
	{
		StartCoroutine(playAction(CATL.Anim_L_Attack, CATL.Event_Hit));
	}

	/// <summary>The hero casts its skill: the skill's own effect follows the animation's skill point.</summary>
	public void playSkillAnimation()
	{
		StartCoroutine(playAction(CATL.Anim_Skill, CATL.Event_Skill));
	}

	public void playVictoryAnimation()
	{
		play(CATL.Anim_Victory);
	}

	public void playDefeatAnimation()
	{
		play(CATL.Anim_Defeat);
	}

	public void playShieldSound()
	{
		SoundManager.PlaySound("Hero_Shield");
	}

	/// <summary>Shows the boost and shield overlays while the side's modifiers have turns left.</summary>
	public void updateBoostAndShieldOverlay()
	{
		BattleUser player = card.brigade.player;
		boostOverlay.SetActive(player.hasAttackModifier);
		shieldOverlay.SetActive(player.hasDefenseModifier);
	}

	public IEnumerator runTowardsPod()
	{
		throw new NotImplementedException("issue K");
	}

	public void playGettingHitAnimation()
	{
		throw new NotImplementedException("issue K");
	}

	public void playBoostAnimation()
	{
		throw new NotImplementedException("issue K");
	}

	public void playHeroTappedAnimation()
	{
		throw new NotImplementedException("issue K");
	}

	public void frost()
	{
		throw new NotImplementedException("issue K");
	}

	public void deFrost()
	{
		throw new NotImplementedException("issue K");
	}

	public void rock()
	{
		throw new NotImplementedException("issue K");
	}

	public void deRock()
	{
		throw new NotImplementedException("issue K");
	}
}
