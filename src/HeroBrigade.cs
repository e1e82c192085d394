/*
 * Runs one side of a match-3 battle: it binds a player's heroes to their cards, turns broken
 * jewels into attack and heal amounts, and, for an AI player, plays moves on a timer.
 * SetBrigadeData must run first; it wires the opponent brigade, the battle field and the game
 * start and end events. Attack flows as running totals: each side adds to its own AttackDelivered,
 * and the other side's SyncAttack polls that total, applies defense and records the new damage as
 * HitsTaken. AI moves come from Match3OpponentSimulator, which EngageM3OS starts and which ends
 * when aiActive clears or aiRun moves past it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class HeroBrigade : MonoBehaviour
{
    /// <summary>
    /// Null when the hero list is unset or empty. Otherwise the first hero is the leader, and its
    /// faction sets the leader jewel type and both tile values.
    /// </summary>
    public CardHero leaderCard
    {
        get { return (this.heros == null || this.heros.Count <= 0) ? null : this.heros[0]; }
    }

    public BattleUser player;
    public List<CardHero> heros;
    public HeroBrigade opponentBrigade;
    public JewelType leaderJewel;

    /// <summary>
    /// Per-jewel value for jewels matching leaderJewel, taken from the leader's faction in
    /// SetBrigadeData.
    /// </summary>
    public int factionTileAttackAmount;
    /// <summary>
    /// Per-jewel value for Attack jewels, also taken from the leader's faction.
    /// </summary>
    public int attackTileAttackAmount;

    /// <summary>
    /// Gates whether jewels of the leader's type count toward attack in
    /// calculateAttackValueFromBreakingJewels.
    /// </summary>
    private bool attackOnFaction = true;
    /// <summary>
    /// aiActive and aiRun together end simulator loops: a loop keeps going only while aiActive is
    /// set and its captured run number still equals aiRun.
    /// </summary>
    private bool aiActive = true;
    private int aiRun;

    public BattleField battleField;
    private bool firstBattleTutorial;
    private bool secondBattleTutorial;
    private bool thirdBattleTutorial;

    /// <summary>
    /// origAIActionTime is the delay from the last EngageM3OS call. _aiActionTime is the delay
    /// actually waited between simulator steps, and it is doubled while aiSlow is set.
    /// </summary>
    private float origAIActionTime;
    private bool aiSlow;
    private float _aiActionTime;

    /// <summary>
    /// Fills player, opponentBrigade, the leader values and battleField, so it must run before the
    /// other members. Each heros[i] takes userHeros[i], so the deck must hold at least as many
    /// heroes as the list. Each call adds another subscription to both game events, and only
    /// OnDisable removes them.
    /// </summary>
    public void SetBrigadeData(BattleUser brigadeOwner, HeroBrigade otherBrigade)
    {
        player = brigadeOwner;
        
        // A deck that is already set is kept. Otherwise one is built from the owner's parallel id
        // and level arrays.
        if(brigadeOwner.battleDeck == null)
            brigadeOwner.battleDeck = GetBattleDeck(brigadeOwner.id, brigadeOwner.arrHeroIds, brigadeOwner.arrHeroLevels);

        for (int i = 0; i < heros.Count; i++)
        {
            heros[i].initializeHero(this, i, brigadeOwner.battleDeck.userHeros[i]);
            // The AI check comes first, so a brigade flagged both AI and local is typed AI.
            if (brigadeOwner.isAIPlayer)
            {
                heros[i].playerType = PlayerType.AI;
            }
            else if (brigadeOwner.IsLocalPlayer)
            {
                heros[i].playerType = PlayerType.Local;
            }
            else
            {
                heros[i].playerType = PlayerType.Remote;
            }
        }

        opponentBrigade = otherBrigade;

        // The faction value is cast straight to JewelType, so the two enums must share numbering
        // for leader jewels to match.
        leaderJewel = (JewelType) leaderCard.metaHero.faction;
        factionTileAttackAmount = getFactionTileValueForFaction(leaderCard.metaHero.faction);
        attackTileAttackAmount = getAttackTileValueForFaction(leaderCard.metaHero.faction);

        // EngageM3OS repeats this lookup if the field is still unset when the AI starts.
        battleField = FindObjectOfType<BattleField>();

        Events.EventManager.Instance.GameStartEventHandler += OnGameStart;
        Events.EventManager.Instance.GameEndEventHandler += OnGameEnd;

    }

    /// <summary>
    /// Builds one hero per id, pairing ids[i] with arrLevels[i], each with one copy and xp 1.
    /// arrLevels must be at least as long as ids or the loop throws. The deck is passed deckSize 1
    /// and position 1 whatever the hero count.
    /// </summary>
    public static BattleDeck GetBattleDeck(string userId, int[] ids, int[] arrLevels)
    {
        UserHero[] userHeroes = new UserHero[ids.Length];

        for (int i = 0; i < ids.Length; i++)
        {
            userHeroes[i] = new UserHero(userId, ids[i], level: arrLevels[i], numCopies: 1, xp: 1);
        }
        
        return new BattleDeck(isActiveDeck: true, deckSize: 1, userHeroes: userHeroes, userId: userId, position: 1);
    }

    /// <summary>
    /// Unhooks the handlers added in SetBrigadeData. The Instance check skips this when the manager
    /// is missing.
    /// </summary>
    private void OnDisable()
    {
        if (Events.EventManager.Instance)
        {
            Events.EventManager.Instance.GameStartEventHandler -= OnGameStart;
            Events.EventManager.Instance.GameEndEventHandler -= OnGameEnd;
        }
    }

    /// <summary>
    /// Only AI and local brigades poll for incoming damage. For an AI brigade, the first tutorial
    /// checkpoint still pending decides the mode: the first and second battles only set their flag
    /// and do not start the AI here, while the third battle and normal battles start it with the
    /// profile delay.
    /// </summary>
    private void OnGameStart(object sender, EventArgs args)
    {
        if (player.isAIPlayer || player.isLocalPlayer)
            StartCoroutine(SyncAttack());

        if (player.isAIPlayer)
        {
            if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle))
            {
                firstBattleTutorial = true;
            }
            else if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.SecondBattle))
            {
                secondBattleTutorial = true;
            }
            else if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.ThirdBattle))
            {
                thirdBattleTutorial = true;
                StartAI();
            }
            else
            {
                StartAI();
            }
        }
    }

    private void OnGameEnd(object sender, EventArgs args)
    {
        if (player.isAIPlayer || player.isLocalPlayer)
            StopCoroutine(SyncAttack());
        if (player.isAIPlayer)
        {
            StopAI();
        }
    }

    /// <summary>
    /// The profile's AIAttackFrequency becomes the delay in seconds between simulator steps, so a
    /// larger value makes a slower AI. A delay of 1.2 is used when no profile is found.
    /// </summary>
    public void StartAI()
    {
        float val = 1.2f;
        var settings = UserProfile.GetUserProfile();
        if (settings != null)
            val = settings.AIAttackFrequency;
        EngageM3OS(val);
    }

    /// <summary>
    /// Works like StartAI but uses a fixed 1.5 second delay and does no profile lookup.
    /// </summary>
    public void StartAIForTutorial()
    {
        float val = 1.5f;
        EngageM3OS(val);
    }

    public void StopAI()
    {
        aiActive = false;
        // aiActive = false is what ends the simulator loop; the StopCoroutine call gets a fresh
        // enumerator. A loop still waiting when the AI starts again ends too: it is not the last run.
        StopCoroutine(Match3OpponentSimulator());
    }

    /// <summary>
    /// Doubles the delay once, so 1.2 becomes 2.4. Repeat calls do nothing until RestoreAISpeed, so
    /// the slowdown never compounds.
    /// </summary>
    public void SlowDownAI()
    {
        if (!aiSlow)
        {
            aiSlow = true;
            _aiActionTime = origAIActionTime * 2f;
        }
    }

    public void RestoreAISpeed()
    {
        if (aiSlow)
        {
            _aiActionTime = origAIActionTime;
            aiSlow = false;
        }
    }
    
    /// <summary>
    /// Heroes play their defeat animation one after another, 0.5 s apart, starting at 0.5 s. Invoke
    /// finds the method by name at run time, so the string must match the method on heroView.
    /// </summary>
    public void DefeatAnimation()
    {
        float delay = 0.5f;
        
        foreach (var hero in heros)
        {
            hero.heroView.Invoke("playDefeatAnimation", delay);
            delay += 0.5f;
        }
    }

    /// <summary>
    /// All heroes run at once. The coroutines are started on this object, so they stop if this
    /// brigade's object is disabled or destroyed.
    /// </summary>
    public void cardsRunTowardsPod()
    {
        foreach (var hero in heros)
        {
            StartCoroutine(hero.heroView.runTowardsPod());
        }
    }

    /// <summary>
    /// Uses the same staggering as DefeatAnimation: 0.5 s, 1.0 s, 1.5 s and so on.
    /// </summary>
    public void VictoryAnimation()
    {
        float delay = 0.5f;

        foreach (var hero in heros)
        {
            hero.heroView.Invoke("playVictoryAnimation", delay);
            delay += 0.5f;
        }
    }

    /// <summary>
    /// Returns null past the end of the list. A negative index still throws from the list indexer.
    /// </summary>
    public CardHero getHeroAtIndex(int index)
    {
        if (index < this.heros.Count)
            return this.heros[index];

        return null;
    }

    /// <summary>
    /// Counts Attack jewels and, while attackOnFaction is set, jewels of the leader's type, and
    /// marks each with its per-jewel value for display. Each count is then split greedily into
    /// groups of 6, then 5, then 4; each group is scaled by its server multiplier and leftovers
    /// count at face value. For example, 11 Attack jewels make one group of 6 and one of 5 with no
    /// leftover, while 9 make one group of 6 and 3 leftovers. The result is rounded up and replaces
    /// lastAttackDelivered rather than adding to it.
    /// </summary>
    public void calculateAttackValueFromBreakingJewels(List<BattleFieldCell> cells)
    {
        float attackAdd = 0;
        int attackCounter = 0;
        int factionCounter = 0;

        BattleFieldCell cell;
        JewelType jewelType;
        for (int index = 0; index < cells.Count; index++)
        {
            cell = cells[index];
            jewelType = cell.jewel.getJewelType();
            if (jewelType == JewelType.Attack)
            {
                attackCounter++;
                cell.jewel.diplayableAttackValue = this.attackTileAttackAmount;
            }
            else if (jewelType == this.leaderJewel && attackOnFaction)
            {
                factionCounter++;
                cell.jewel.diplayableAttackValue = this.factionTileAttackAmount;
            }
        }

        // During the first battle tutorial, a match at either jewel-move step blocks the board and
        // advances the tutorial after 2 seconds.
        if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle) &&
            BattleFieldTutorial.tutorialStep == BattleFieldTutorial.TutorialStep.Match3JewelsAttackMove)
        {
            BattleFieldTutorial.GemBoardBlock();
            BattleFieldTutorialReference.Instance.nextStepAfterTime(2f);
        }
        else if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle) &&
                 BattleFieldTutorial.tutorialStep == BattleFieldTutorial.TutorialStep.Match3JewelsLeaderMove)
        {
            BattleFieldTutorial.GemBoardBlock();
            BattleFieldTutorialReference.Instance.nextStepAfterTime(2f);
        }

        float multiplier6 = ServerConfigurableValues.Instance.Attack6Multiplier;
        float multiplier5 = ServerConfigurableValues.Instance.Attack5Multiplier;
        float multiplier4 = ServerConfigurableValues.Instance.Attack4Multiplier;

        int multiplierInterval = 6;
        while (attackCounter >= multiplierInterval)
        {
            attackAdd += attackTileAttackAmount * multiplierInterval * multiplier6;
            attackCounter -= multiplierInterval;
        }
        multiplierInterval = 5;
        while (attackCounter >= multiplierInterval)
        {
            attackAdd += attackTileAttackAmount * multiplierInterval * multiplier5;
            attackCounter -= multiplierInterval;
        }
        multiplierInterval = 4;
        while (attackCounter >= multiplierInterval)
        {
            attackAdd += attackTileAttackAmount * multiplierInterval * multiplier4;
            attackCounter -= multiplierInterval;
        }
        // After the loops at most 3 jewels are left, and each counts once with no multiplier.
        attackAdd += attackTileAttackAmount * attackCounter;


        // Faction jewels follow the same grouping with their own multipliers and add to the same
        // total.
        float modifier6 = ServerConfigurableValues.Instance.Faction6Multiplier;
        float modifier5 = ServerConfigurableValues.Instance.Faction5Multiplier;
        float modifier4 = ServerConfigurableValues.Instance.Faction4Multiplier;

        multiplierInterval = 6;
        while (factionCounter >= multiplierInterval)
        {
            attackAdd += factionTileAttackAmount * multiplierInterval * modifier6;
            factionCounter -= multiplierInterval;
        }
        multiplierInterval = 5;
        while (factionCounter >= multiplierInterval)
        {
            attackAdd += factionTileAttackAmount * multiplierInterval * modifier5;
            factionCounter -= multiplierInterval;
        }
        multiplierInterval = 4;
        while (factionCounter >= multiplierInterval)
        {
            attackAdd += factionTileAttackAmount * multiplierInterval * modifier4;
            factionCounter -= multiplierInterval;
        }
        attackAdd += factionTileAttackAmount * factionCounter;

        // This only records the amount. procPreTypeSkills applies the attack modifier and adds it
        // to AttackDelivered.
        player.lastAttackDelivered = (int) Mathf.Ceil(attackAdd);
    }

    /// <summary>
    /// Counts Health jewels and groups them the same way as the attack count, using the health
    /// multipliers. Unlike attack, the amount is applied at once: it is rounded up, capped at the
    /// missing HP and added to player.Heal.
    /// </summary>
    public void applyHealFromBreakingJewels(List<BattleFieldCell> cells)
    {
        float healAmount = 0;
        int counter = 0;
        int amountPerJewel = ServerConfigurableValues.Instance.HealthTileValue;

        if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle) &&
            BattleFieldTutorial.tutorialStep == BattleFieldTutorial.TutorialStep.Match3JewelsHealthMove)
        {
            BattleFieldTutorial.GemBoardBlock();
            BattleFieldTutorialReference.Instance.nextStepAfterTime(2f);
        }

        BattleFieldCell cell;
        JewelType jewelType;
        for (int index = 0; index < cells.Count; index++) 
        {
            cell = cells[index];
            jewelType = cell.jewel.getJewelType();
            if (jewelType == JewelType.Health)
            {
                counter++;
                cell.jewel.diplayableAttackValue = amountPerJewel;
            }
        }

        float multiplier6 = ServerConfigurableValues.Instance.Health6Multiplier;
        float multiplier5 = ServerConfigurableValues.Instance.Health5Multiplier;
        float multiplier4 = ServerConfigurableValues.Instance.Health4Multiplier;
        int multiplierInterval = 6;
        while (counter >= multiplierInterval)
        {
            healAmount += amountPerJewel * multiplierInterval * multiplier6;
            counter -= multiplierInterval;
        }
        multiplierInterval = 5;
        while (counter >= multiplierInterval)
        {
            healAmount += amountPerJewel * multiplierInterval * multiplier5;
            counter -= multiplierInterval;
        }
        multiplierInterval = 4;
        while (counter >= multiplierInterval)
        {
            healAmount += amountPerJewel * multiplierInterval * multiplier4;
            counter -= multiplierInterval;
        }
        healAmount += amountPerJewel * counter;

        // For example, 12.4 rounds up to 13, and with MaxHP 100 and HP 95 only 5 is added.
        int healApplied = (int)Mathf.Ceil(healAmount);
        int rem = player.MaxHP - player.HP;
        if (healApplied > rem) healApplied = rem;
        player.Heal += healApplied;
        
        // The events follow the raw amount, so they fire even when a player at full HP gets 0
        // added.
        if (healAmount > 0)
        {
            Events.EventManager.Instance.HPGainEvent();
            Events.EventManager.Instance.BattleUserUpdateEvent();
        }
    }

    /// <summary>
    /// Polls every 0.1 s while this player is alive and the battle runs. New damage is the gap
    /// between the opponent's running AttackDelivered and this player's AttackReceived, so each hit
    /// is counted once however many polls pass.
    /// </summary>
    IEnumerator SyncAttack()
    {
        while (player.HP > 0 && !battleField.isGameEnd)
        {
            if (opponentBrigade.player != null)
            {
                // For example, if the opponent has delivered 120 and 100 was already received,
                // then 20 is new.
                int attackDiff = opponentBrigade.player.AttackDelivered - this.player.AttackReceived;
                if (attackDiff > 0)
                {
                    leaderCard.cardField.Shake();
                    var attackAfterDefense = attackDiff;
                    var modif = 1f;
                    if (battleField.skillsAutoProc)
                    {
                        foreach (var hero in this.heros)
                        {
                            hero.TryToProcDefenseSkill();
                        }
                    }

                    if (attackDiff > 0)
                    {
                        // The defense modifier is read only after the defense skills have had
                        // their chance to proc. Any value other than 1 plays the shield sound.
                        modif = player.defenseModifier.getDecreasingModifier();
                        if (modif != 1)
                            leaderCard.heroView.playShieldSound();
                    }

                    if (!player.hasDefenseModifier)
                        player.battleUserUpdated();

                    // Clamping to the raw gap means the modifier can only reduce damage: 20 with
                    // 0.5 gives 10, and 20 with 1.3 still gives 20. The cast drops any fraction.
                    attackAfterDefense = (int)Mathf.Clamp(attackAfterDefense * modif, 0, attackAfterDefense);

                    this.player.HitsTaken += attackAfterDefense;
                    // Catching up to the opponent's total marks all of this damage as handled,
                    // including the part that defense removed.
                    this.player.AttackReceived = opponentBrigade.player.AttackDelivered;
                    Events.EventManager.Instance.BattleUserUpdateEvent();
                }

                // The battle ends when either player is dead, when the timer has expired, or, when
                // moves are not granted over time, when both players are out of moves.
                if (player.HP == 0 || opponentBrigade.player.HP == 0 || battleField.BattleTimerRef.isOver ||
                    (ServerConfigurableValues.Instance.GrantMovesTimeInSeconds == 0 && battleField.player1.BoardMoves == 0 && battleField.player2.BoardMoves == 0))
                {
                    Events.EventManager.Instance.GameEndEvent();
                }

            }

            yield return new WaitForSeconds(0.1f);
        }

    }

    /// <summary>
    /// Commits the pending attack. With auto-proc on, each hero first tries its attack and heal
    /// skills. Then lastAttackDelivered is scaled by the attack modifier, rounded up and added to
    /// AttackDelivered for the opponent's SyncAttack to pick up: 13 with a modifier of 1.25 gives
    /// 16.25, which becomes 17. Clearing it at the end keeps the next match from adding to this
    /// one.
    /// </summary>
    public void procPreTypeSkills()
    {
        if (battleField.skillsAutoProc)
        {
            foreach (var hero in this.heros)
            {
                if (hero.TryToProcAttackSkill())
                {
                    
                }

                if (hero.TryToProcHealSkill())
                {
                    
                }
            }
        }

        if (player.lastAttackDelivered > 0)
        {
            var modif = player.attackModifier.getIncreasingModifier();
            player.lastAttackDelivered = (int)Math.Ceiling(player.lastAttackDelivered * (modif));
            this.player.AttackDelivered += player.lastAttackDelivered;
            if(!player.hasAttackModifier)
                player.battleUserUpdated();
        }
        // Without auto-proc, the leader's attack animation is played only when an attack was
        // delivered.
        if (!battleField.skillsAutoProc && player.lastAttackDelivered > 0)
        {
            leaderCard.heroView.playAttackAnimation();
        }

        player.lastAttackDelivered = 0;
    }

    /// <summary>
    /// Factions other than Earth, Water and Fire fall back to the Water values, both here and in
    /// getFactionTileValueForFaction.
    /// </summary>
    public static int getAttackTileValueForFaction(Faction faction)
    {
        switch (faction)
        {
            case Faction.Earth:
                return ServerConfigurableValues.Instance.AttackTileValueEarth;
            case Faction.Water:
                return ServerConfigurableValues.Instance.AttackTileValueWater;
            case Faction.Fire:
                return ServerConfigurableValues.Instance.AttackTileValueFire;
            default:
                return ServerConfigurableValues.Instance.AttackTileValueWater;
        }
    }

    public static int getFactionTileValueForFaction(Faction faction)
    {
        switch (faction)
        {
            case Faction.Earth:
                return ServerConfigurableValues.Instance.EarthTileValue;
            case Faction.Water:
                return ServerConfigurableValues.Instance.WaterTileValue;
            case Faction.Fire:
                return ServerConfigurableValues.Instance.FireTileValue;
            default:
                return ServerConfigurableValues.Instance.WaterTileValue;
        }
    }

    /// <summary>
    /// The argument is the delay in seconds between simulator steps. Raising aiRun makes any
    /// simulator loop already running exit at its next check, so only the coroutine started here
    /// keeps acting.
    /// </summary>
    public void EngageM3OS(float agression)
    {
        if (battleField == null) battleField = FindObjectOfType<BattleField>();
        origAIActionTime = agression;
        _aiActionTime = agression;
        aiActive = true;
        aiRun++;
        StartCoroutine(Match3OpponentSimulator());
    }

    /// <summary>
    /// Mana changes only for AI and local brigades. Every brigade plays the animation, staggered by
    /// hero.index / 5 seconds, so index 2 starts after 0.4 s.
    /// </summary>
    public void StealManaFromPlayer(float val)
    {
        if(player.isAIPlayer || player.isLocalPlayer)
            player.StealManaFromPlayer(val);
        foreach (var hero in heros)
        {
            hero.Invoke("StealManaAnimation", hero.index / 5f);
        }
    }
    
    public void AddMovesToPlayer(int val)
    {
        player.AddMovesToPlayer(val);
    }

    /// <summary>
    /// AI and local brigades lose the moves, while a remote brigade only punches its moves label.
    /// </summary>
    public void StealMovesFromPlayer(int val)
    {
        if(player.isAIPlayer || player.isLocalPlayer)
            player.StealMovesFromPlayer(val);
        else
            StartCoroutine(battleField.punchPlayerMovesLabel("TurnsBGP2"));
    }

    /// <summary>
    /// Each step is idle or a move, with even odds. A move spends one board move and breaks 3 to 7
    /// jewels of one type drawn from the weighted table. It turns them into attack or heal, waits 1
    /// s and lets at most one skill fire. When timed grants are off and no moves are left, it then
    /// tries every skill of every hero. The loop ends when aiActive clears, a newer run starts, the
    /// battle reaches Won or later, or timed grants are off and board moves run out.
    /// </summary>
    IEnumerator Match3OpponentSimulator()
    {
        bool firstMove = true;
        // Captured once, so a later EngageM3OS that raises aiRun makes this loop stop.
        int run = aiRun;

        yield return new WaitWhile(() => !battleField.isGameActive);
        
        while (aiActive && run == aiRun && (battleField.state < BattleField.BattleFieldState.Won) && (ServerConfigurableValues.Instance.GrantMovesTimeInSeconds > 0 || player.BoardMoves > 0))
        {
            int actionUpperLimit = 2;
            // Random.Range with ints excludes the upper bound, so this is 0 or 1.
            int randNumber = Random.Range(0, actionUpperLimit);
            randNumber %= actionUpperLimit;

            JewelType[] jarr;
            // Weights come from repeats. In tutorials there are 40 Attack and 20 each of Earth,
            // Fire and Water, with no Health. Otherwise there are 40 Attack, 15 of each faction
            // and 14 Health, out of 99.
            if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle) || 
                TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.SecondBattle) || 
                TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.ThirdBattle)) 
            {
                jarr = new JewelType[]
                {
                    JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack,
                    JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack,
                    JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack,
                    JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack,

                    JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,
                    JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,

                    JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,
                    JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,

                    JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,
                    JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water
                };
            }
            else
            {
                jarr = new JewelType[]
                {
                    JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack,
                    JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack,
                    JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack,
                    JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack, JewelType.Attack,

                    JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,
                    JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,  JewelType.Earth,

                    JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,
                    JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,   JewelType.Fire,

                    JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,
                    JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,  JewelType.Water,

                    JewelType.Health, JewelType.Health, JewelType.Health, JewelType.Health, JewelType.Health, JewelType.Health, JewelType.Health, JewelType.Health, JewelType.Health, JewelType.Health,
                    JewelType.Health, JewelType.Health, JewelType.Health, JewelType.Health
                };
            }

            switch (randNumber)
            {
                case 0:
                    //Stand Still
                    break;
                case 1:
                    // Break Jewels
                    player.BoardMoves -= 1;
                    // Gives 3 to 7 jewels, since the upper bound is excluded.
                    int numOfJewels = Random.Range(3, 8);
                    JewelType typeOfJewel = jarr[Random.Range(0, jarr.Length)];
                    for (int i = 0; i < numOfJewels; i++)
                    {
                        player.SimulateJewelBreak(typeOfJewel);
                    }

                    // The first move always attacks, but the jewels simulated above keep the type
                    // that was drawn.
                    if (firstMove)
                    {
                        firstMove = false;
                        typeOfJewel = JewelType.Attack;
                    }
                    
                    if (typeOfJewel == JewelType.Attack)
                    {
                        AI_attackOpponent(numOfJewels, getAttackTileValueForFaction((Faction)leaderJewel));
                    }
                    else if (player.LeaderJewel == typeOfJewel)
                    {
                        // A drawn type that matches the leader's jewel attacks at the faction tile
                        // value.
                        AI_attackOpponent(numOfJewels, getFactionTileValueForFaction((Faction)leaderJewel));
                    }
                    else if (typeOfJewel == JewelType.Health)
                    {
                        // The heal goes straight onto player.Heal, with no cap at the missing HP.
                        player.Heal += numOfJewels * ServerConfigurableValues.Instance.HealthTileValue;
                    }

                    // Commits the attack the same way procPreTypeSkills does: apply the modifier,
                    // round up and add to AttackDelivered.
                    if (player.lastAttackDelivered > 0)
                    {
                        var modif = player.attackModifier.getIncreasingModifier();
                        player.lastAttackDelivered = (int)Math.Ceiling(player.lastAttackDelivered * (modif));
                        this.player.AttackDelivered += player.lastAttackDelivered;
                    }

                    yield return new WaitForSecondsRealtime(1f);

                    // Heroes are tried in order, each with attack, then heal, then defense. The
                    // first success spends its mana and ends the scan, so at most one skill fires
                    // per move.
                    foreach (var card in heros)
                    {
                        bool didProcAtk = card.TryToProcAttackSkill();
                        if (didProcAtk)
                        {
                            player.SimulateManaUse(card.primarySkill.manaType, card.primarySkill.getManaRequired());
                            break;
                        }

                        bool didProcHeal = card.TryToProcHealSkill();
                        if (didProcHeal)
                        {
                            player.SimulateManaUse(card.primarySkill.manaType, card.primarySkill.getManaRequired());
                            break;
                        }

                        bool didProcdefend = card.TryToProcDefenseSkill();
                        if (didProcdefend)
                        {
                            player.SimulateManaUse(card.primarySkill.manaType, card.primarySkill.getManaRequired());
                            break;
                        }
                        
                    }
                    
                    player.battleUserUpdated();
                    player.lastAttackDelivered = 0;

                    // With timed grants off and no moves left, the loop condition ends the loop
                    // after this step unless moves are added meanwhile. So every hero gets a try
                    // at all three skills, with a 3 s wait after each one that fires, and the scan
                    // stops once the battle is decided.
                    if (ServerConfigurableValues.Instance.GrantMovesTimeInSeconds == 0 && player.BoardMoves <= 0)
                    {

                        foreach (var card in heros)
                        {
                            bool didatk = card.TryToProcAttackSkill();
                            if (didatk)
                            {
                                player.SimulateManaUse(card.primarySkill.manaType, card.primarySkill.getManaRequired());
                                yield return new WaitForSecondsRealtime(3);
                            }

                            if (battleField.state >= BattleField.BattleFieldState.Won) break;

                            bool didheal = card.TryToProcHealSkill();
                            if (didheal)
                            {
                                player.SimulateManaUse(card.primarySkill.manaType, card.primarySkill.getManaRequired());
                                yield return new WaitForSecondsRealtime(3);
                            }

                            if (battleField.state >= BattleField.BattleFieldState.Won) break;

                            bool diddefend = card.TryToProcDefenseSkill();
                            if (diddefend)
                            {
                                player.SimulateManaUse(card.primarySkill.manaType, card.primarySkill.getManaRequired());
                                yield return new WaitForSecondsRealtime(3);
                            }

                            if (battleField.state >= BattleField.BattleFieldState.Won) break;
                        }
                    }

                    break;
                default:
                    break;
            }

            // The wait between steps is doubled while the AI is slowed down. It uses real time, so
            // Time.timeScale does not affect it.
            yield return new WaitForSecondsRealtime(_aiActionTime);
        }

        yield return null;
    }

    /// <summary>
    /// Delivers a fixed three-jewel attack at the attack tile value and commits it at once.
    /// </summary>
    public void AIAttackOnce()
    {
        AI_attackOpponent(3, getAttackTileValueForFaction((Faction)leaderJewel));
        // procPreTypeSkills adds this attack to the running total.
        procPreTypeSkills();
        player.lastAttackDelivered = 0;
        player.battleUserUpdated();
    }

    /// <summary>
    /// Adds numOfJewels × xplier, rounded up, to lastAttackDelivered. In any of the three tutorial
    /// battles an AI eases off. Below a quarter of the opponent's max HP it deals 0 and stops its
    /// own AI. Below half it deals a flat 30. Otherwise any amount above 100 becomes 70, so 7
    /// jewels at 16 give 112, then 70.
    /// </summary>
    public void AI_attackOpponent(int numOfJewels, float xplier)
    {
        int adjusted = Mathf.CeilToInt(numOfJewels * xplier);
        if (player.isAIPlayer &&
            (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle) ||
             TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.SecondBattle) ||
             TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.ThirdBattle)))
        {
            if (opponentBrigade.player.HP < opponentBrigade.player.MaxHP / 4f)
            {
                adjusted = 0;
                StopAI();
            }
            else if (opponentBrigade.player.HP < opponentBrigade.player.MaxHP / 2f)
            {
                adjusted = 30;
            }
            if (adjusted > 100)
            {
                adjusted = 70;
            }
        }
        player.lastAttackDelivered += adjusted;
    }

    private Action _herosJumpCallback;

    /// <summary>
    /// Adds the callback to _herosJumpCallback, which _herosJump invokes after its hops. A null
    /// callback is ignored.
    /// </summary>
    public void herosJump(Action callback = null)
    {
        if (callback != null)
            _herosJumpCallback += callback;
    }

    /// <summary>
    /// Each hero hops 10 units up over 0.5 s and drops back over 0.3 s, with hops starting 0.1 s
    /// apart. The callbacks run 1 s after the last hop starts.
    /// </summary>
    IEnumerator _herosJump()
    {
        var jmp = new Vector3(0, 10, 0);
        foreach (var hero in heros)
        {
            hero.transform.DOLocalMoveY(10, .5f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                hero.transform.DOLocalMoveY(0, .3f);
            });
            yield return new WaitForSecondsRealtime(.1f);
        }

        yield return new WaitForSeconds(1);

        if (_herosJumpCallback != null)
        {
            _herosJumpCallback.Invoke();
        }
            
    }

    /// <summary>
    /// Only AI brigades track time away. Losing focus or pausing marks the start, and wasMinimized
    /// lets only the first return apply damage.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (!player || !player.isAIPlayer)
            return;
        if (paused)
        {
            minimizeApplication();
        }
        else
        {
            maximizeApplication();
        }
	}

    void OnApplicationFocus(bool isGameFocus)
    {
        if (!player || !player.isAIPlayer)
            return;
        if (isGameFocus)
        {
            maximizeApplication();
        }
        else
        {
            minimizeApplication();
        }
    }
    
    DateTime lastMinimize;
    private bool wasMinimized;

    /// <summary>
    /// A second call before the app returns moves the start time forward, which shortens the
    /// counted absence.
    /// </summary>
    public void minimizeApplication()
    {
        wasMinimized = true;
        lastMinimize = DateTime.Now;
    }

    /// <summary>
    /// Turns time away into AI damage: seconds × 25 / origAIActionTime, clamped between three
    /// attack tiles and the opponent's current HP. For example, 60 s away with a 1.2 s delay gives
    /// 1250, which is cut to 800 if the opponent has 800 HP. Nothing is applied until EngageM3OS
    /// has set a positive delay.
    /// </summary>
    public void maximizeApplication()
    {
        if (wasMinimized)
        {
            wasMinimized = false;
            var totalSec = (DateTime.Now - lastMinimize).TotalSeconds;
            if (origAIActionTime > 0)
            {
                float damage = (float) totalSec * 25f / origAIActionTime; // scale difficulty
                Debug.Log("minimized for: " + totalSec);
                damage = Mathf.Clamp(damage, attackTileAttackAmount * 3,
                    opponentBrigade.player.HP); // maximum some damage for leader * 3
                Debug.Log("tada: " + damage);
                // Added to the running total, so the opponent's SyncAttack applies it with defense
                // like any other hit.
                player.AttackDelivered += (int) damage;
                player.battleUserUpdated();
                leaderCard.heroView.playAttackAnimation();
            }
        }
    }
}
