using System.Collections.Generic;
using System.Linq;
using Events;
using UnityEngine;

/// <summary>
/// A turn-counted multiplier on a player's attack (a boost) or on the damage it takes (a shield).
/// Each attack or hit it applies to uses one turn.
/// </summary>
public class BattleUserModifier
{
	float factor;

	public int turnCount;

	public void addModifier(float modifierFactor, int numberOfTurns)
	{
		factor = modifierFactor;
		turnCount = numberOfTurns;
	}

	/// <summary>1 + the boost while turns are left (a 20% boost gives 1.2), else 1.</summary>
	public float getIncreasingModifier()
	{
		return use(1f + factor);
	}

	/// <summary>1 - the shield while turns are left (a 30% shield gives 0.7), else 1.</summary>
	public float getDecreasingModifier()
	{
		return use(1f - factor);
	}

	float use(float value)
	{
		if (turnCount <= 0)
			return 1f;
		turnCount--;
		return value;
	}
}

/// <summary>
/// One side of a battle as numbers: HP (the deck's HP plus heals less hits), the attack delivered
/// and received so far, mana per faction, the leader's charge, board moves and the modifiers. The
/// local player's mana comes from the board's JewelBreakEvent, the AI's from SimulateJewelBreak;
/// both spend it on ManaUseEvent. A remote player's values come over Photon.
/// </summary>
public class BattleUser : Object
{
	public string id;
	public string nick;
	public bool isAIPlayer;
	public bool isLocalPlayer;
	public bool ValuesSyncedOverNet;
	public int[] arrHeroIds;
	public int[] arrHeroLevels;
	public BattleDeck battleDeck;

	public int HitsTaken;
	public int AttackDelivered;
	public int AttackReceived;
	public int lastAttackDelivered;
	public int BoardMoves;
	public int LeaderJewelCount;

	public BattleUserModifier attackModifier = new BattleUserModifier();
	public BattleUserModifier defenseModifier = new BattleUserModifier();

	readonly Dictionary<JewelType, float> mana = new Dictionary<JewelType, float>();
	int maxHP;
	int heal;

	public BattleUser(string userId, bool isLocal, bool isAI)
	{
		id = userId;
		isLocalPlayer = isLocal;
		isAIPlayer = isAI;
		name = userId;
		BoardMoves = ServerConfigurableValues.Instance.BattleMoves;
		// The local and AI sides know their own values; a remote one waits for them over Photon.
		ValuesSyncedOverNet = isLocal || isAI;
		if (isLocal || isAI)
		{
			EventManager.Instance.ManaUseEventHandler += OnManaUse;
			if (isLocal)
				EventManager.Instance.JewelBreakEventHandler += OnJewelBreak;
		}
	}

	public bool IsLocalPlayer
	{
		get { return isLocalPlayer; }
	}

	/// <summary>The sum of the deck's heroes' HP at their levels, or what the other side sent.</summary>
	public int MaxHP
	{
		get
		{
			if (maxHP == 0 && battleDeck != null)
			{
				foreach (UserHero hero in battleDeck.userHeros)
				{
					int hp = 0;
					string parameters = null;
					MetaHero.GetCardHPAndParams(hero.HeroId, hero.Level, ref hp, ref parameters);
					maxHP += hp;
				}
			}
			return maxHP;
		}
		set { maxHP = value; }
	}

	/// <summary>The HP healed so far: no more than the hits taken, so a heal at full HP adds nothing.</summary>
	public int Heal
	{
		get { return heal; }
		set { heal = Mathf.Min(value, HitsTaken); }
	}

	public int HP
	{
		get { return Mathf.Clamp(MaxHP + Heal - HitsTaken, 0, MaxHP); }
	}

	public JewelType LeaderJewel
	{
		get { return (JewelType)battleDeck.LeaderMeta.faction; }
	}

	/// <summary>Leader jewels broken to charge the leader's skill: its mana cost.</summary>
	public int MaxLeaderJewelCount
	{
		get { return battleDeck.LeaderMeta.PrimarySkillManaRequired; }
	}

	public bool hasAttackModifier
	{
		get { return attackModifier.turnCount > 0; }
	}

	public bool hasDefenseModifier
	{
		get { return defenseModifier.turnCount > 0; }
	}

	public int attackModifierTurnCount
	{
		get { return attackModifier.turnCount; }
	}

	public int defenseModifierTurnCount
	{
		get { return defenseModifier.turnCount; }
	}

	public float getMana(JewelType type)
	{
		float value;
		return mana.TryGetValue(type, out value) ? value : 0f;
	}

	public bool hasEnoughMana(JewelType type, int amount)
	{
		return getMana(type) >= amount;
	}

	public void resetLeaderJewelCount()
	{
		LeaderJewelCount = 0;
		battleUserUpdated();
	}

	void OnJewelBreak(object sender, JewelBreakEventArgs args)
	{
		addJewel(args.Type);
	}

	void OnManaUse(object sender, ManaUseEventArgs args)
	{
		if (args.User == this)
			mana[args.Type] = Mathf.Max(0f, getMana(args.Type) - args.Amount);
	}

	/// <summary>A broken jewel of a faction adds one mana of it, and one charge if it is the leader's.</summary>
	void addJewel(JewelType type)
	{
		if ((type & (JewelType.Fire | JewelType.Water | JewelType.Earth)) == 0)
			return;
		mana[type] = getMana(type) + 1;
		if (type == LeaderJewel && LeaderJewelCount < MaxLeaderJewelCount)
			LeaderJewelCount++;
	}

	/// <summary>The AI's break of one jewel, counted as the board counts the player's.</summary>
	public void SimulateJewelBreak(JewelType type)
	{
		addJewel(type);
	}

	public void SimulateManaUse(JewelType type, int amount)
	{
		EventManager.Instance.ManaUseEvent(type, amount, this);
	}

	/// <summary>Takes the share (0.4 is 40%) of each faction's mana.</summary>
	public void StealManaFromPlayer(float share)
	{
		foreach (JewelType type in mana.Keys.ToList())
			mana[type] -= Mathf.Floor(mana[type] * share);
		battleUserUpdated();
	}

	public void AddMovesToPlayer(int moves)
	{
		BoardMoves += moves;
		battleUserUpdated();
	}

	public void StealMovesFromPlayer(int moves)
	{
		BoardMoves = Mathf.Max(0, BoardMoves - moves);
		battleUserUpdated();
	}

	/// <summary>
	/// Tells the battle's views; in a Photon room the local player's values also go to the other
	/// player as its properties.
	/// </summary>
	public void battleUserUpdated()
	{
		if (isLocalPlayer && PhotonNetwork.inRoom && !PhotonNetwork.offlineMode)
			PhotonNetwork.player.SetCustomProperties(NetValues());
		EventManager.Instance.BattleUserUpdateEvent();
	}

	/// <summary>What the other player's game needs of this one: HP, attack, mana and the deck.</summary>
	public ExitGames.Client.Photon.Hashtable NetValues()
	{
		var values = new ExitGames.Client.Photon.Hashtable();
		values[M3Constants.KEY_MAX_HP] = MaxHP;
		values[M3Constants.KEY_HEALING] = Heal;
		values[M3Constants.KEY_HITS_TAKEN] = HitsTaken;
		values[M3Constants.KEY_MAX_ATTACK] = AttackDelivered;
		values[M3Constants.KEY_MAX_FIRE_MANA] = getMana(JewelType.Fire);
		values[M3Constants.KEY_MAX_WATER_MANA] = getMana(JewelType.Water);
		values[M3Constants.KEY_MAX_EARTH_MANA] = getMana(JewelType.Earth);
		values[M3Constants.KEY_LEADER_ID] = battleDeck.userHeros[0].HeroId;
		values[M3Constants.KEY_MINION_ID] = battleDeck.userHeros.Skip(1).Select(h => h.HeroId).ToArray();
		return values;
	}

	/// <summary>
	/// The other player's values as its game sent them; the first arrival (with its deck) makes the
	/// values synced. Its MaxHP is sent, so its cards count at level 1 here.
	/// </summary>
	public void ApplyNetValues(ExitGames.Client.Photon.Hashtable values)
	{
		if (!values.ContainsKey(M3Constants.KEY_LEADER_ID))
			return;
		MaxHP = System.Convert.ToInt32(values[M3Constants.KEY_MAX_HP]);
		HitsTaken = System.Convert.ToInt32(values[M3Constants.KEY_HITS_TAKEN]);
		Heal = System.Convert.ToInt32(values[M3Constants.KEY_HEALING]);
		AttackDelivered = System.Convert.ToInt32(values[M3Constants.KEY_MAX_ATTACK]);
		mana[JewelType.Fire] = System.Convert.ToSingle(values[M3Constants.KEY_MAX_FIRE_MANA]);
		mana[JewelType.Water] = System.Convert.ToSingle(values[M3Constants.KEY_MAX_WATER_MANA]);
		mana[JewelType.Earth] = System.Convert.ToSingle(values[M3Constants.KEY_MAX_EARTH_MANA]);
		if (arrHeroIds == null)
		{
			arrHeroIds = new[] { System.Convert.ToInt32(values[M3Constants.KEY_LEADER_ID]) }.Concat((int[])values[M3Constants.KEY_MINION_ID]).ToArray();
			arrHeroLevels = arrHeroIds.Select(heroId => 1).ToArray();
		}
		ValuesSyncedOverNet = true;
		EventManager.Instance.BattleUserUpdateEvent();
	}

	/// <summary>Stops listening; the battle is over.</summary>
	public void Release()
	{
		if (EventManager.Instance != null)
		{
			EventManager.Instance.ManaUseEventHandler -= OnManaUse;
			EventManager.Instance.JewelBreakEventHandler -= OnJewelBreak;
		}
	}
}
