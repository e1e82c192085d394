/*
 * An attack skill that deals a fixed damage amount scaled by the owner's attack modifier.
 * initSkill reads the amount. execSkill adds the rounded damage to AttackDelivered only on the
 * local or AI path, but on every path it plays the hit animation on all opposing heroes and shows
 * a message built from the computed damage rather than the raw parameter.
 */
using System;
using System.Globalization;
using UnityEngine;

public class SkillFunctionAttack : SkillFunctionBase
{
	int amount;

	public SkillFunctionAttack (){
	}

	public override void  initSkill (MetaHero metaHero, CardHero ownerCard, string skillParams)
	{
		this.SkillFunctionType = global::SkillFunctionType.SkillFunctionAttack;
		base.initSkill (metaHero, ownerCard, skillParams);

		this.skillType = SkillType.Attack;
		string[] sParams = skillParams.Split (',');
		if (sParams.Length >= 1) {
			// The value is parsed as a float and then truncated: "150.0" gives 150 and "150.7"
			// also gives 150. An empty first value cannot be parsed and throws.
			amount = (int)float.Parse(sParams[0], CultureInfo.InvariantCulture);
		} else {
			Debug.LogError ("SkillFunctionAttack Insufficient Params");
			amount = 100;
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
	public override void  OnUserUpdate (object sender, System.EventArgs e)
	{
		if (isReady ()) {
			card.SkillReadyToFire ();
		}
	}

	public override bool  isReady ()
	{
		if (card.metaHero.IsLeader) {
			return isLeaderSkillReady ();
		} else {
			return player.hasEnoughMana (this.manaType, manaRequired);
		}
	}
	public override bool TryProcAttackSkill ()
	{
		bool skillFired = isReady ();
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
		// The base skips its own message when the hero's primary function id is Attack, leaving
		// the damage message below as the one shown.
		base.execSkill (true);

		// For example, amount 100 with modifier 1.25 gives 125, and with modifier 1.234 gives
		// 123.4, which rounds to 123.
		int att = Mathf.RoundToInt (amount * player.attackModifier.getIncreasingModifier ());

		if (isLocal_or_AI_Player) {
			player.AttackDelivered += att;
		}
			
		// Runs on both paths, so the remote side also sees the opponents being hit.
		foreach (CardHero cardHero in card.brigade.opponentBrigade.heros) {
			cardHero.heroView.playGettingHitAnimation ();
		}


		ShowSkillMessage (isLocal_or_AI_Player, meta.SkillDescription, att.ToString ());
	}

}
