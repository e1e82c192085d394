/*
 * Ties one hero card on the board to its brigade, player and skill. initializeHero fills the card
 * from a user hero: it finds the scene's card and battle fields, loads HP and skill parameters,
 * then adds a skill component chosen by the hero's primary skill function id. Start waits for the
 * brigade and its player before subscribing to user-update and game-start events, which refresh
 * the overlay and the scene references. HeroTapped and the TryToProc methods fire the skill and
 * pick the animation, and getManaPercentage gives the fill fraction the mana bar shows.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Events;

/// <summary>
/// This is the component for a card on the backboard. This component handles the view and logical components of the card.
/// </summary>
public class CardHero : MonoBehaviour
{
    public HeroBrigade brigade;
    public int index;
    public MetaHero metaHero;
    public PlayerType playerType;
    
    public CardField cardField;
    public BattleField battleField;
    public SkillFunctionBase primarySkill;
    public CardHeroView heroView;
    public CardHeroManaView manaView;
    public SpecialSkill specialSkill;
    private int _hp;
    public string primarySkillFunctionParameters;
    public string skillFunctions;
    /// <summary>
    /// Casts the faction straight to JewelType, so the two enums must share numeric values for the
    /// faction members.
    /// </summary>
    public JewelType jewelType { get { return (JewelType)metaHero.faction; } }

    /// <summary>The states of a hero's chibi animation (the board effects name the type; CharacterAnimations names the animations).</summary>
    public enum CharacterAnimState
    {
    }

    public int HP
    {
        // Written only through the ref argument in initializeHero; it reads 0 before that call.
        get { return _hp; }
    }

    public string PrimarySkillFunctionParameters
    {
        get { return primarySkillFunctionParameters; }
    }

    void Start()
    {
        StartCoroutine(WaitForPlayer());
    }

    /// <summary>
    /// Polls each frame until the brigade is set and then until its player is set, so the event
    /// handlers are attached only once brigade.player exists.
    /// </summary>
    IEnumerator WaitForPlayer()
    {
        yield return new WaitWhile(() => 
        {
            return brigade == null;
        }); 
        yield return new WaitWhile(() => 
        {
            return brigade.player == null;
        }); 
        
        RegisterForEvents();
        yield return null;
    }

    void RegisterForEvents() 
    {
        EventManager.Instance.BattleUserUpdateEventHandler += OnUserUpdate;
        EventManager.Instance.GameStartEventHandler += OnGameStart;
    }

    /// <summary>
    /// When the event manager is already null the handlers are left attached to nothing and no
    /// unsubscription is attempted.
    /// </summary>
    void OnDisable() 
    {
        if(EventManager.Instance != null) 
        {
            EventManager.Instance.BattleUserUpdateEventHandler -= OnUserUpdate;
            EventManager.Instance.GameStartEventHandler -= OnGameStart;
        }    
    }   

    void OnGameStart(System.Object sender, EventArgs e)
    {
        setEnvironmentVariables();
    }

    /// <summary>
    /// Tags that find no object keep the previous reference instead of clearing it. This runs both
    /// at game start and at the top of initializeHero, so it has to stay safe to repeat.
    /// </summary>
    private void setEnvironmentVariables()
    {
        GameObject cardFieldGameObj = GameObject.FindGameObjectWithTag("CardField");
        if (cardFieldGameObj)
        {
            cardField = cardFieldGameObj.GetComponent<CardField>();
        }
        GameObject battleFieldObj = GameObject.FindGameObjectWithTag("BattleField");
        if (battleFieldObj)
        {
            battleField = battleFieldObj.GetComponent<BattleField>();
        }
        brigade = GetComponentInParent<HeroBrigade>();
        heroView = GetComponent<CardHeroView>();
    }

    /// <summary>
    /// The main function duty--parses user hero to construct card hero.
    /// </summary>
    /// <param name="ownerBrigade">Owner brigade.</param>
    /// <param name="cardIndex">Card index.</param>
    /// <param name="userHero">User hero.</param>
    public CardHero initializeHero(HeroBrigade ownerBrigade, int cardIndex, UserHero userHero)
    {
        // Must run first, because it assigns heroView, which is used two lines below.
        setEnvironmentVariables();
        index = cardIndex;
        metaHero = userHero.metaHero;
        // Fills _hp and the parameter string by reference; the skill created below receives those
        // parameters, so this call has to come before generateSkillFromUserHero.
        MetaHero.GetCardHPAndParams(userHero.metaHero.Id, userHero.Level, ref _hp, ref primarySkillFunctionParameters);
        // Replaces the brigade found by setEnvironmentVariables with the one passed in.
        brigade = ownerBrigade;
        heroView.card = this;
        heroView.LoadChibiAnimation(metaHero);
        primarySkill = generateSkillFromUserHero(metaHero);
        return this;
    }

    /// <summary>
    /// Adds the skill component matching the hero's primary skill id and records the SpecialSkill
    /// value for it. Each call adds new components to the GameObject. An id outside the listed
    /// cases adds nothing, leaves specialSkill as it was and returns null.
    /// </summary>
    SkillFunctionBase generateSkillFromUserHero(MetaHero metaHero)
    {
        var skillFunctionId = (SkillFunctionType)metaHero.PrimarySkillFunctionId;
        SkillFunctionBase skill = null;
        switch (skillFunctionId)
        {
            case SkillFunctionType.SkillFunctionCreateComboTiles:
			    skill = gameObject.AddComponent<SkillFunctionCreateComboTiles>();
                // Only this skill type adds a second component besides the skill itself.
                gameObject.AddComponent<BoardComboTilesSFX>();
                specialSkill = SpecialSkill.BoardComboTiles;
                break;
            case SkillFunctionType.SkillFunctionHeal:
			    skill = gameObject.AddComponent<SkillFunctionHeal>();
                specialSkill = SpecialSkill.Heal;
                break;
            case SkillFunctionType.SkillFunctionAttack:
			    skill = gameObject.AddComponent<SkillFunctionAttack>();
				specialSkill = SpecialSkill.Attack;
                break;
            case SkillFunctionType.SkillFunctionBoostAttack:
			    skill = gameObject.AddComponent<SkillFunctionBoostAttack>();
                specialSkill = SpecialSkill.BoostAttack;
                break;
            case SkillFunctionType.SkillFunctionDecreaseAttack:
			    skill = gameObject.AddComponent<SkillFunctionDecreaseAttack>();
                specialSkill = SpecialSkill.Defense;
                break;
            case SkillFunctionType.SkillFunctionAlterBoardDrag:
                skill = gameObject.AddComponent<SkillFunctionAlterBoardDrag>();

                // Several heroes share this skill function; the hero id picks the special skill:
                // id 1 gives BoardFreeze, id 2 BoardRock, any other id BoardAlterSpeed.
                if(metaHero.Id == 1)
                {
                    specialSkill = SpecialSkill.BoardFreeze;
                }
                else if (metaHero.Id == 2)
                {
                    specialSkill = SpecialSkill.BoardRock;
                }
                else 
                {
                    specialSkill = SpecialSkill.BoardAlterSpeed;
                }
                
                break;
            case SkillFunctionType.SkillFunctionHealPercentage:
			    skill = gameObject.AddComponent<SkillFunctionHealPercentage>();
                specialSkill = SpecialSkill.HealPercentage;
                break;
            case SkillFunctionType.SkillFunctionStealMana:
			    skill = gameObject.AddComponent<SkillFunctionStealMana>();
                specialSkill = SpecialSkill.StealMana;
                break;
            case SkillFunctionType.SkillFunctionStealMoves:
			    skill = gameObject.AddComponent<SkillFunctionStealMoves>();
                specialSkill = SpecialSkill.StealMoves;
                break;
            case SkillFunctionType.SkillFunctionAddMoves:
			    skill = gameObject.AddComponent<SkillFunctionAddMoves>();
                specialSkill = SpecialSkill.AddMoves;
                break;
            case SkillFunctionType.SkillFunctionStealHP:
                skill = gameObject.AddComponent<SkillFunctionStealHP>();
                specialSkill = SpecialSkill.StealHP;
                break;
            default:
                break;
        }
        if (skill != null)
        {
            // initSkill gets the parameter string loaded earlier by GetCardHPAndParams.
            skill.initSkill(metaHero, this, primarySkillFunctionParameters);
        }
        return skill;
    }

    /// <summary>
    /// Hero clicked on 
    /// </summary>
    public void HeroTapped()
    {
        // For the local player a tap fires the skill by hand, unless skills fire automatically, in
        // which case it only plays the tapped animation.
        if (playerType == PlayerType.Local)
        {
            if (!battleField.skillsAutoProc)
            {
                bool skillTriggered = false;
                // The checks run in the order attack, defense, heal, so a skill reporting more
                // than one kind is handled as the first match; a skill matching none counts as not
                // triggered.
                if (primarySkill.isAttackSkill())
                {
                    skillTriggered = primarySkill.TryProcAttackSkill();
                }
                else if (primarySkill.isDefenseSkill())
                {
                    skillTriggered = primarySkill.TryProcDefenseSkill();
                }
                else if (primarySkill.isHealSkill())
                {
                    skillTriggered = primarySkill.ProcHealSkill();
                }

                // On success the view plays the skill, the player broadcasts an update, and any
                // saved mana-full message is hidden.
                if (skillTriggered)
                {
                    if (battleField.secondBattleTutorial)
                    {
                        BattleFieldTutorial.nextStep();
                    }
                    heroView.playSkillAnimation();
                    brigade.player.battleUserUpdated();
                    if (manaView.manaFullSavedObject != null)
                    {
                        manaView.manaFullSavedObject.SetActive(false);
                    }
                }
                else
                {
                    if (manaView)
                    {
                        // A tap that did not fire the skill punches the mana bar's scale as
                        // feedback.
                        iTween.PunchScale(manaView.gameObject, new Vector3(0.5f, 0.5f, 0.5f), 1.3f);
                    }
                }
            }
            else
            {
                heroView.playHeroTappedAnimation();
            }
        }
        else
        {
            int randomValue = UnityEngine.Random.Range(0, 1);
            if (randomValue > 0)
            {
                brigade.opponentBrigade.player.AttackDelivered += randomValue;
                brigade.opponentBrigade.player.battleUserUpdated();
                EventManager.Instance.CharacterAnimationEvent(this, CharacterAnimations.Event_Hit, CharacterAnimations.Anim_Getting_Hit);
                heroView.playGettingHitAnimation();
            }
            else
            {
                StartCoroutine(manaView.showHeroName());
            }
        }
    }

    public void StealManaAnimation()
    {
        if (manaView)
        {
            iTween.PunchScale(manaView.gameObject, new Vector3(0.7f, 0.7f, 0.7f), 1.3f);
        }
    }

    public void SkillReadyToFire()
    {
    }

    /// <summary>
    /// Try to process the hero's attack Skill.
    /// </summary>
    public bool TryToProcAttackSkill() {
        // Unlike HeroTapped, these methods check neither player type nor auto-proc; they only try
        // the skill and pick an animation.
        bool isSkillTriggered = primarySkill.TryProcAttackSkill();
        if (isSkillTriggered)
        {
            heroView.playSkillAnimation();
        }
        else if (index == 0 && brigade.player.lastAttackDelivered > 0)
        {
            heroView.playAttackAnimation();
        }
        return isSkillTriggered;
    }

    public bool TryToProcHealSkill() {
        bool isSkillTriggered = primarySkill.ProcHealSkill();
        if (isSkillTriggered)
        {
            heroView.playSkillAnimation();
            return true;
        }
        return false;
    }

    public bool TryToProcDefenseSkill() {
        bool isSkillTriggered = primarySkill.TryProcDefenseSkill();
        if (isSkillTriggered)
        {
            heroView.playSkillAnimation();
        }
        return isSkillTriggered;
    }

    /// <summary>
    /// Leaders use the player's leader jewel count over its maximum, e.g. 3 of 12 gives 0.25; other
    /// heroes divide the player's mana of this card's jewel type by the skill's requirement, e.g. 6
    /// of 8 gives 0.75. A zero divisor returns 0 instead of dividing, and the result is not clamped
    /// to 1 here.
    /// </summary>
    public float getManaPercentage()
    {
        if (metaHero.IsLeader)
        {
            if (brigade.player.MaxLeaderJewelCount == 0)
            {
                return 0f;
            }
            // The cast makes this a float division; with plain integers 3 / 12 would give 0.
            return (float)brigade.player.LeaderJewelCount / brigade.player.MaxLeaderJewelCount;
        }

        float manaRequired = primarySkill.getManaRequired();
        if (manaRequired == 0)
        {
            return 0;
        }
        return brigade.player.getMana(jewelType) / manaRequired;
    }

    /// <summary>
    /// Only refreshes the boost and shield overlay on every battle user update.
    /// </summary>
    void OnUserUpdate(System.Object sender, System.EventArgs e) {
        heroView.updateBoostAndShieldOverlay();
    }
}
