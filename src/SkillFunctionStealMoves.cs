/*
 * Reads a whole number of moves and, when executed on the local or AI path, calls the battle
 * field's StealMoves and then AddMoves with that amount and the owning player. Readiness and
 * payment follow the shared leader-or-mana pattern. On the remote path only the base message runs.
 */
using System;
using System.Globalization;
using UnityEngine;

public class SkillFunctionStealMoves : SkillFunctionBase
{
	public int amount;
	

	public SkillFunctionStealMoves (){
	}
	
	public override void  initSkill (MetaHero metaHero, CardHero ownerCard, string skillParams)
	{
		this.SkillFunctionType = global::SkillFunctionType.SkillFunctionStealMoves;
		base.initSkill (metaHero, ownerCard, skillParams);
		
		this.skillType = SkillType.Attack;
		string[] sParams = skillParams.Split (',');
		if (sParams.Length >= 1) {
			// "2.0" gives 2, and the fraction is truncated. A missing value falls back to 1.
			amount = (int)float.Parse(sParams[0], CultureInfo.InvariantCulture);
		} else {
			Debug.LogError ("SkillFunctionHealPercentage Insufficient Params");
			this.amount = 1;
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
	
	public override bool  isReady ()
	{
		if (card.metaHero.IsLeader) {
			return isLeaderSkillReady ();
		} else {
			return player.hasEnoughMana (this.manaType, manaRequired);
		}
	}
	public override void  OnUserUpdate (object sender, System.EventArgs e)
	{
		if (isReady()) {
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
			// Both calls take the same amount and the owning player, and StealMoves runs first.
			card.battleField.StealMoves (amount, card.brigade.player);
			card.battleField.AddMoves (amount, card.brigade.player);
		}
	}
	
}
