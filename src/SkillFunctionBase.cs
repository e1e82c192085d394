/*
 * Holds the state and defaults that every hero skill shares. initSkill binds the hero data, card,
 * owning player, mana type (the card's jewel type) and base mana cost, then calls the
 * RegisterWithEvents hook. Subclasses override readiness, the category flags and the
 * TryProc/ProcHeal methods, whose defaults all report false. execSkill and ShowSkillMessage fill
 * the hero's description with the comma-separated parameters and hand the text to the SkillMessage
 * component found by tag in Start.
 */
using System;
using UnityEngine;

public class SkillFunctionBase : MonoBehaviour {

	public SkillFunctionType SkillFunctionType;

	public BattleUser player;
	public CardHero card;
	public SkillType skillType ;
	public JewelType manaType;

	public MetaHero meta;

    public GameObject messagesCanvas;
    public SkillMessage skillMessage;

	public string skillFunctionParameters;
	protected int manaRequired =0;

	public SkillFunctionBase ()
	{

	}	

    private void Start() {
        messagesCanvas = GameObject.FindGameObjectWithTag("MessagesCanvas");
        // Looked up by tag once, in Start; ShowSkillMessage sends every message through this
        // reference.
        skillMessage = GameObject.FindGameObjectWithTag("SkillMessage").GetComponent<SkillMessage>();
    }

    public virtual void initSkill(MetaHero metaHero, CardHero ownerCard, string skillParams)
    {
        // Stays NotSet until the subclass assigns its own type after calling this base method.
        skillType = SkillType.NotSet;

        meta = metaHero;
        card = ownerCard;
        player = ownerCard.brigade.player;
        manaType = card.jewelType;
        manaRequired = metaHero.PrimarySkillManaRequired;

        skillFunctionParameters = skillParams;

        // Called last, so an override of RegisterWithEvents sees every field already set.
        RegisterWithEvents();

    }
    public virtual void OnDisable()
    {
    }

    public virtual void RegisterWithEvents()
    {

    }

    public virtual void UnRegisterWithEvents()
    {

    }

    public virtual bool isReady()
    {
        return false;
    }

    public virtual void OnUserUpdate(object sender, EventArgs e)
    {

    }


    public virtual bool isDefenseSkill()
    {
        return false; 
    }

    public virtual bool isAttackSkill()
    {
        return false;
    }

    public virtual bool isHealSkill()
    {
        return false;
    }

    public virtual bool TryProcAttackSkill()
    {
        return false;
    }

    public virtual bool TryProcDefenseSkill()
    {
        return false;
    }
    public virtual bool ProcHealSkill()
    {
        return false;
    }

    /// <summary>
    /// Subclasses replace manaRequired with the leader jewel maximum for leaders, so the value
    /// returned here depends on that step.
    /// </summary>
    public virtual int getManaRequired()
    {
        return manaRequired;
    }

    public bool isLeaderSkillReady()
    {		
		// Ready once the count reaches the maximum, for example 10 of 10.
		return player.LeaderJewelCount >= player.MaxLeaderJewelCount;
	}
    public virtual void execSkill(bool isLocal_or_AI_Player)
    {
		// These two function ids show their own message built from a computed number, so the base
		// returns without showing one.
		if(meta.PrimarySkillFunctionId == (int)SkillFunctionType.SkillFunctionHealPercentage || meta.PrimarySkillFunctionId == (int)SkillFunctionType.SkillFunctionAttack){
			return;
		}
        
        ShowSkillMessage(isLocal_or_AI_Player, meta.SkillDescription, skillFunctionParameters);
    }

    public void ShowSkillMessage(bool isLocalOrAIPlayer, string desc, string skillParam) {
        // Each comma-separated part fills a placeholder in turn: "Deal {0} damage" with "150"
        // gives "Deal 150 damage". A placeholder index beyond the number of parts makes
        // string.Format throw.
        string msg = string.Format(desc, skillParam.Split(','));
        // This removes the ".0" (or ".00") that ends a number, but not the one inside "2.05".
        msg = System.Text.RegularExpressions.Regex.Replace(msg, @"\.0+\b", string.Empty);
        skillMessage.Show(msg, meta.Title, meta.IsLeader, meta.faction);
    }



}
