/*
 * Active hero skill that reads a tile count and then a duration from a comma-separated parameter
 * string. On user updates it tells its card when it is ready. When fired it spends the leader
 * jewel count if the owning hero is a leader, and regular mana otherwise.
 */
using UnityEngine;
using System.Globalization;
using Events;

public class SkillFunctionCreateDeadTiles : SkillFunctionBase
{
	public int numberOfTilesToConvert;
	public float unPoisionTime;

	public SkillFunctionCreateDeadTiles()
	{
	
	}

	public override void initSkill(MetaHero metaHero,CardHero ownerCard, string skillParams)
	{
		this.SkillFunctionType = global::SkillFunctionType.SkillFunctionCreateDeadTiles;
		base.initSkill (metaHero, ownerCard, skillParams);
		
		
		skillType = SkillType.Active;
		player = card.brigade.player;
		
		string[] strArray = skillParams.Split(new[] { ',' });
		if (strArray.Length >= 1) {
			// The cast truncates: "3.7,4" gives 3 tiles and a time of 4, and a string with one
			// value leaves the time at 5.
			this.numberOfTilesToConvert = (int)float.Parse (strArray [0], CultureInfo.InvariantCulture);
			if (strArray.Length >= 2) {
				this.unPoisionTime = float.Parse (strArray [1], CultureInfo.InvariantCulture);
			} else {
				unPoisionTime = 5;
			}
		} else {
			Debug.LogError("SkillFunctionAttackByJewelCount Insufficient Params");
			unPoisionTime = 10;
			numberOfTilesToConvert = 2;
		}

		// A leader's cost is replaced by the player's maximum leader jewel count, whatever the
		// base class set.
		if (ownerCard.metaHero.IsLeader) {
		
			this.manaRequired = player.MaxLeaderJewelCount;
		}
	}
	
	public override void OnUserUpdate(object sender,System.EventArgs e)
	{
		if(isReady()) {
			card.SkillReadyToFire();
		}
	}
		
	public override bool isAttackSkill()
	{
		return true;
	}
	
	public override bool isReady()
	{
		if (card.metaHero.IsLeader) {
		
			return isLeaderSkillReady ();
		} else {
			return player.hasEnoughMana(manaType, manaRequired);
		}
	}
	
	public override bool TryProcAttackSkill()
	{
		// The leader jewel count or the mana is spent only when the skill is ready, and the result
		// tells the caller whether it fired.
		bool skillFired = isReady();
		
		if(skillFired) {

			if (card.metaHero.IsLeader) {

				player.resetLeaderJewelCount ();
			
			} else {

				EventManager.Instance.ManaUseEvent(manaType, manaRequired, player);
			}	
		}
		
		return skillFired;
	}
}
