/*
 * A heal skill that adds a flat amount to the owning player's Heal value. Its readiness has one
 * extra gate: when the server's SkillsAutoProc setting is on, the skill is ready only while HP is
 * below MaxHP. It fires through ProcHealSkill. The HP update and the HP-gain event run on every
 * path, but the Heal value changes only for the local or AI player.
 */
using System;
using System.Globalization;
using UnityEngine;

public class SkillFunctionHeal : SkillFunctionBase
{
	public int amount;

	public SkillFunctionHeal (){
	}

	public override void  initSkill (MetaHero metaHero, CardHero ownerCard, string skillParams)
	{
		this.SkillFunctionType = global::SkillFunctionType.SkillFunctionHeal;
		base.initSkill (metaHero, ownerCard, skillParams);

		this.skillType = SkillType.Attack;
		string[] sParams = skillParams.Split (',');
		if (sParams.Length >= 1) {
			// "300.0" gives 300. A missing amount falls back to 300.
			this.amount = (int)float.Parse(sParams[0], CultureInfo.InvariantCulture);
		} else {
			Debug.LogError ("SkillFunctionHeal Insufficient Params");
			this.amount = 300;
		}	
		if(ownerCard.metaHero.IsLeader)
		{
			manaRequired = player.MaxLeaderJewelCount;
		}
	}
	public override bool  isHealSkill ()
	{
		return true;
	}

	public override bool  isReady ()
	{
        // With auto-proc on and HP at 500 of 500, the skill is not ready even with full mana. With
        // auto-proc off, HP is ignored.
        var checkCanProc = !ServerConfigurableValues.Instance.SkillsAutoProc || (player.HP < player.MaxHP);

        if (card.metaHero.IsLeader) {
            return (isLeaderSkillReady()) && checkCanProc;
		} else {
            return (player.hasEnoughMana(manaType, manaRequired)) && checkCanProc;
		}
	}
	public override void  OnUserUpdate (object sender, System.EventArgs e)
	{
		if (isReady()) {
			card.SkillReadyToFire ();
		}
	}
	public override bool ProcHealSkill ()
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
			// The sound plays only when adding the amount changed Heal.
			int preHeal = player.Heal;
			player.Heal += amount;
			if(preHeal != player.Heal){
				SoundManager.PlaySound("Hero_HP_Increase");
			}
		}
		// Runs on both paths, so both sides refresh the player and raise the HP gain event.
		player.battleUserUpdated ();
		Events.EventManager.Instance.HPGainEvent ();

	}

}
