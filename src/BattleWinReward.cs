/*
 * Holds the gems, gold, trophies, chest type and arena level granted for a won battle, fixed by
 * the constructor and read through getters. The static Parse builds one from a decoded response
 * dictionary, falling back to zero or ChestType.NONE for any key that is absent.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleWinReward
{
	private int gems, gold, trophies;
	private ChestType chestType;
	private int arenaLevel;	

	public BattleWinReward(int gems, int coins, int trophies, ChestType chestType, int arenaLevel)
	{
    this.gems = gems;
    this.gold = coins;
	this.trophies = trophies;
	this.chestType = chestType;
	this.arenaLevel = arenaLevel;
	}
	public int Gems
	{
		get { return gems; }
	}
	public int Gold
	{
		get { return gold; }
	}
	public int Trophies
	{
		get { return trophies; }
	}
	public ChestType ChestType
	{
		get { return chestType; }
	}
	public int ArenaLevel
	{
		get { return arenaLevel; }
	}

	/// <summary>
	/// Gems, gold and trophies are read from top-level keys. Chest type and arena level come from
	/// the nested user_chests entry, which must be a Dictionary&lt;string, object&gt; or the cast
	/// throws.
	/// </summary>
	public static BattleWinReward Parse(Dictionary<string, object> response)
	{
    int gems = 0, gold = 0, trophies = 0;
    ChestType chestType = global::ChestType.NONE;
		int arenaLevel = 0;
    if (response.ContainsKey("gems"))
    {
      gems = System.Convert.ToInt32(response["gems"]);
    }
    if (response.ContainsKey("gold"))
    {
      gold = System.Convert.ToInt32(response["gold"]);
    }
    if (response.ContainsKey("trophies"))
    {
      trophies = System.Convert.ToInt32(response["trophies"]);
    }
    if (response.ContainsKey("user_chests"))
    {
      var value = (Dictionary<string, object>)response["user_chests"];
	  if (value.ContainsKey("chest_type"))
		  chestType = (ChestType)System.Convert.ToInt32(value["chest_type"]);
	  if (value.ContainsKey("arena_level"))
		  arenaLevel = System.Convert.ToInt32(value["arena_level"]);
    }

    return new BattleWinReward(gems, gold, trophies, chestType, arenaLevel);
	}
}
