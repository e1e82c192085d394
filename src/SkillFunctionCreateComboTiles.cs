/*
 * Reads how many tiles to convert and which jewel type from the parameter string, with 1 standing
 * for all types, and keeps both in public fields. Readiness and payment follow the shared pattern:
 * a full leader jewel count for leaders, enough mana of the card's type for others. The class does
 * not override execSkill, so executing it runs only the base behaviour.
 */
using System;
using System.Globalization;
using UnityEngine;

public class SkillFunctionCreateComboTiles : SkillFunctionBase
{
	public int numberOfTilesToConvert;
	public JewelType typeOfJewelsToConvert;

	public SkillFunctionCreateComboTiles ()
	{

	}

	public override void  initSkill (MetaHero metaHero, CardHero ownerCard, string skillParams)
	{
		this.SkillFunctionType = global::SkillFunctionType.SkillFunctionCreateComboTiles;
		base.initSkill (metaHero, ownerCard, skillParams);
		
		this.skillType = SkillType.Attack;
		this.player = this.card.brigade.player;
		
		string[] sParams = skillParams.Split (',');
		int typeOfTile;
		// "3" gives 3 tiles of ALL types. "3,2" gives 3 tiles of (JewelType)2. With no usable
		// parameters, the fallback is 2 tiles of ALL types.
		if (sParams.Length >= 1) {
			this.numberOfTilesToConvert = (int)float.Parse (sParams [0], CultureInfo.InvariantCulture);
			if (sParams.Length >= 2)
			{
				typeOfTile = (int)float.Parse (sParams [1], CultureInfo.InvariantCulture);
			}
			else
			{
				typeOfTile = 1;
			}
		} else {
			Debug.LogError ("SkillFunctionAttackByJewelCount Insufficient Params");
			typeOfTile = 1;
			this.numberOfTilesToConvert = 2;
		}
		// Only 1 maps to ALL; any other number is cast directly to JewelType.
		if(typeOfTile == 1){
			this.typeOfJewelsToConvert = JewelType.ALL;	
		}else{
			this.typeOfJewelsToConvert = (JewelType)typeOfTile;	
		}

		// For leaders, the base mana cost is replaced with the player's maximum leader jewel
		// count.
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
