/*
 * Heals a fraction of the owning player's MaxHP. Readiness is gated the same way as the flat heal:
 * with the server's SkillsAutoProc on, the skill is ready only while HP is below MaxHP. execSkill
 * computes the amount on every path, adds it to Heal only for the local or AI player, refreshes
 * the player, raises the HP-gain event, and shows a message built from the computed amount.
 */
using System;
using System.Globalization;
using UnityEngine;

public class SkillFunctionHealPercentage : SkillFunctionBase
{
	public float amount;

	public SkillFunctionHealPercentage (){
	}

	public override void  initSkill (MetaHero metaHero, CardHero ownerCard, string skillParams)
	{
		this.SkillFunctionType = global::SkillFunctionType.SkillFunctionHealPercentage;
		base.initSkill (metaHero, ownerCard, skillParams);

		this.skillType = SkillType.Attack;
		string[] sParams = skillParams.Split (',');
		if (sParams.Length >= 1) {
			// The parameter is a percentage: "7" gives 0.07. A missing value falls back to 0.07.
			this.amount = float.Parse(sParams[0], CultureInfo.InvariantCulture)/100.0f;
		} else {
			Debug.LogError ("SkillFunctionHealPercentage Insufficient Params");
			this.amount = 0.07f;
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
        // With auto-proc on, a player at full HP cannot use the skill; with it off, only the
        // leader count or mana decides.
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
		// The base skips its message for the HealPercentage function id, so the message below
		// carries the computed amount instead.
		base.execSkill (true);

		// Rounded up: with 0.07 and MaxHP 1000 the heal is 70; with MaxHP 1010 it is 70.7, which
		// rounds to 71.
		int healAmount = Mathf.CeilToInt (amount * player.MaxHP);
        if (isLocal_or_AI_Player) {
			int preHeal = player.Heal;
			player.Heal += healAmount;

			// The sound plays only if Heal actually changed after adding the amount.
			if(preHeal != player.Heal){
				SoundManager.PlaySound("Hero_HP_Increase");
			}
		}

		player.battleUserUpdated ();
		Events.EventManager.Instance.HPGainEvent ();

        ShowSkillMessage(isLocal_or_AI_Player, meta.SkillDescription, healAmount.ToString());

    }

}
