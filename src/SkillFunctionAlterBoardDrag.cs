/*
 * Builds an attack-type skill from a comma-separated parameter string (speed factor, duration,
 * tile flag) and exposes the parsed values through read-only properties. Readiness follows the
 * shared pattern: a leader needs a full leader jewel count, and any other hero needs enough mana
 * of its card's jewel type. Firing resets the leader count or raises a mana-use event. The class
 * does not override execSkill, so executing it runs only the base behaviour.
 */
using System;
using System.Globalization;
using UnityEngine;

public class SkillFunctionAlterBoardDrag : SkillFunctionBase
{

	private float boardSpeedFactor ;
	private float timeDuration;
	private JewelType tileType;


	public SkillFunctionAlterBoardDrag ()
	{

	}

	public  float BoardSpeedFactor {
		get {
			return this.boardSpeedFactor;
		}
	}

	public float TimeDuration {
		get {
			return this.timeDuration;
		}
	}

	public JewelType TileType {
		get {
			return this.tileType;
		}
	}


	public override void  initSkill (MetaHero metaHero, CardHero ownerCard, string skillParams)
	{
		this.SkillFunctionType = global::SkillFunctionType.SkillFunctionAlterBoardDrag;
		base.initSkill (metaHero, ownerCard, skillParams);

		this.skillType = SkillType.Attack;
		this.player = this.card.brigade.player;

		string[] sParams = skillParams.Split (',');
		// With fewer than three values, an error is logged and the fallback is factor 0, duration
		// 8 and JewelType.ALL. For example, "0.5,10,1" parses to 0.5, 10 and ALL.
		if (sParams.Length >= 3) {
			this.boardSpeedFactor = float.Parse (sParams [0], CultureInfo.InvariantCulture);
			this.timeDuration = float.Parse (sParams [1], CultureInfo.InvariantCulture);

			// The value is parsed as a float and then truncated, so "1.0" also counts as 1. Only 1
			// maps to ALL; any other value leaves tileType unchanged.
			int intTileType = (int)float.Parse (sParams [2], CultureInfo.InvariantCulture);
			if(intTileType == 1)
			{
				this.tileType = JewelType.ALL;
			}

		} else {
			Debug.LogError ("SkillFunctionAlterBoardDrag Insufficient Params");
			this.boardSpeedFactor = 0f; 
			this.timeDuration = 8f;
			this.tileType = JewelType.ALL;
		}

		// For leaders, the hero's own mana requirement set by the base is replaced with the
		// player's maximum leader jewel count.
		if (ownerCard.metaHero.IsLeader) {
			manaRequired = player.MaxLeaderJewelCount;
		}
	}
	public override void  OnUserUpdate (object sender, EventArgs e)
	{
		if(isReady())
		{
			card.SkillReadyToFire ();
		}
	}



	public override bool isAttackSkill ()
	{
		return true;
	}


	public override bool isReady()
	{
		if (card.metaHero.IsLeader) {
			return isLeaderSkillReady ();
		} else {
			return player.hasEnoughMana (this.manaType, manaRequired);
		}
	}

	/// <summary>
	/// Returns whether the skill was ready and, if so, pays its cost: a leader resets the jewel
	/// count, and other heroes raise ManaUseEvent with the mana type and amount.
	/// </summary>
	public override bool TryProcAttackSkill ()
	{
		bool skillFired = isReady();
		if (skillFired) 
		{
			if (card.metaHero.IsLeader) {
				player.resetLeaderJewelCount ();
			} else {
				Events.EventManager.Instance.ManaUseEvent (this.manaType, this.manaRequired, this.player);
			}
		}
		return skillFired;
	}



}
