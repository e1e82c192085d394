using System;
using System.Collections;
using Events;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// A hero card's look on the card field: its chibi animation (the animator plays the CharacterAnimations states)
/// and the overlays of its side's boost and shield and of the opponent's frost and rock. An
/// animation's named points (start, hit, end) are raised as EventManager.CharacterAnimationEvent,
/// which the HP bars and the skills (BattleFieldSFX) follow.
/// </summary>
public class CardHeroView : MonoBehaviour
{
	public CardHero card;

	public Animator animator;

	public GameObject boostOverlay;

	public GameObject shieldOverlay;

	public GameObject frostOverlay;

	public GameObject rockOverlay;

	/// <summary>The hero's animation set: its MetaHero's animation id.</summary>
	public void LoadChibiAnimation(MetaHero metaHero)
	{
		animator.name = metaHero.AnimationId;
		play(CharacterAnimations.Anim_Idle);
	}

	/// <summary>How long an attack or a skill plays before its hit or skill point.</summary>
	const float ACTION_TIME = 0.5f;

	void play(string animationName)
	{
		animator.Play(animationName);
		EventManager.Instance.CharacterAnimationEvent(card, CharacterAnimations.Event_Start, animationName);
	}

	/// <summary>Plays the action; at its point (the hit, the skill), if it has one, and at its end,
	/// a little later as an animation's end is, the event is raised, then the hero idles. Without a
	/// point the end comes after ACTION_TIME.</summary>
	IEnumerator playAction(string animationName, string pointName = null)
	{
		play(animationName);
		yield return new WaitForSeconds(ACTION_TIME);
		if (pointName != null)
		{
			EventManager.Instance.CharacterAnimationEvent(card, pointName, animationName);
			yield return new WaitForSeconds(ACTION_TIME / 2f);
		}
		EventManager.Instance.CharacterAnimationEvent(card, CharacterAnimations.Event_End, animationName);
		animator.Play(CharacterAnimations.Anim_Idle);
	}

	/// <summary>The leader strikes: the opponent's HP bar follows the hit.</summary>
	public void playAttackAnimation()
	{
		StartCoroutine(playAction(CharacterAnimations.Anim_L_Attack, CharacterAnimations.Event_Hit));
	}

	/// <summary>The hero casts its skill: the skill's effect (BattleFieldSFX) follows the animation's hit.</summary>
	public void playSkillAnimation()
	{
		StartCoroutine(playAction(CharacterAnimations.Anim_Skill, CharacterAnimations.Event_Hit));
	}

	public void playVictoryAnimation()
	{
		play(CharacterAnimations.Anim_Victory);
	}

	public void playDefeatAnimation()
	{
		play(CharacterAnimations.Anim_Defeat);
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

	/// <summary>The hero runs back onto its spot on the card field (its pod), then idles.</summary>
	public IEnumerator runTowardsPod()
	{
		transform.DOLocalMove(Vector3.zero, ACTION_TIME);
		return playAction(CharacterAnimations.Anim_Fight_Mode);
	}

	public void playGettingHitAnimation()
	{
		StartCoroutine(playAction(CharacterAnimations.Anim_Getting_Hit));
	}

	public void playBoostAnimation()
	{
		StartCoroutine(playAction(CharacterAnimations.Anim_Boost));
	}

	/// <summary>A tap while the skills fire by themselves: the hero only answers with its fight pose.</summary>
	public void playHeroTappedAnimation()
	{
		StartCoroutine(playAction(CharacterAnimations.Anim_Fight_Mode));
	}

	/// <summary>The opponent's board freeze holds this hero in ice until deFrost.</summary>
	public void frost()
	{
		frostOverlay.SetActive(true);
	}

	public void deFrost()
	{
		frostOverlay.SetActive(false);
	}

	/// <summary>The opponent's board rock turns this hero to stone until deRock.</summary>
	public void rock()
	{
		rockOverlay.SetActive(true);
	}

	public void deRock()
	{
		rockOverlay.SetActive(false);
	}
}
