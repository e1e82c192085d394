/*
 * Reads a percentage parameter as a fraction and, when executed on the local or AI path, hands it
 * to the battle field's StealMana along with the owning player. Readiness and payment follow the
 * shared pattern: a full leader jewel count for leaders, enough mana of the card's type for
 * others.
 */
using System;
using System.Globalization;
using UnityEngine;

public class SkillFunctionStealMana : SkillFunctionBase
{
	public float amount;

	public SkillFunctionStealMana (){
	}

	public override void  initSkill (MetaHero metaHero, CardHero ownerCard, string skillParams)
	{
		this.SkillFunctionType = global::SkillFunctionType.SkillFunctionStealMana;
		base.initSkill (metaHero, ownerCard, skillParams);

		this.skillType = SkillType.Attack;
		string[] sParams = skillParams.Split (',');
		if (sParams.Length >= 1) {
			// "40" gives 0.4. A missing value falls back to 0.4.
			amount = float.Parse(sParams[0], CultureInfo.InvariantCulture)/100.0f;
		} else {
			Debug.LogError ("SkillFunctionStealMana Insufficient Params");
			amount = 0.4f;
		}	
		if(ownerCard.metaHero.IsLeader)
		{
			manaRequired = player.MaxLeaderJewelCount;
		}
	}
	public override bool  isAttackSkill ()
	{
		return true;
	}
	
	public override bool  isReady()
	{
		if (card.metaHero.IsLeader) {
			return isLeaderSkillReady ();
		} else {
			return player.hasEnoughMana (this.manaType, manaRequired);
		}
	}
	public override void  OnUserUpdate (object sender, EventArgs e)
	{
		if (isReady ()) {
			card.SkillReadyToFire ();
		}
	}
	public override bool TryProcAttackSkill ()
	{
		bool skillFired = isReady();
		if (skillFired) {
			if (card.metaHero.IsLeader) {
				player.resetLeaderJewelCount ();
			} else {
				Events.EventManager.Instance.ManaUseEvent (this.manaType, this.manaRequired, this.player);
			}
		}
		return skillFired;
	}

	public override void execSkill (bool isLocal_or_AI_Player)
	{
		base.execSkill (true);

        if (isLocal_or_AI_Player) {
			// The owning player is passed with the fraction. On the remote path only the base
			// message runs.
			card.battleField.StealMana (amount, card.brigade.player);
		}
	}

}
