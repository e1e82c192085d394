using System;
using System.Collections.Generic;

/// <summary>
/// A hero card the player owns: its level and how many copies are held toward the next level.
/// The static data comes from the database through metaHero.
/// </summary>
public class UserHero
{
	int _heroId;
	int _level;
	int _count;
	MetaHero _metaHero;

	public UserHero(string userId, int heroId, int level, int numCopies, int xp)
	{
		_heroId = heroId;
		_level = level;
		_count = numCopies;
	}

	public int HeroId
	{
		get { return _heroId; }
	}

	public int Level
	{
		get { return _level; }
	}

	public int Count
	{
		get { return _count; }
	}

	public void SetCount(int count)
	{
		_count = count;
	}

	public void SetLevel(int level)
	{
		_level = level;
	}

	/// <summary>
	/// Looked up on first use and kept.
	/// </summary>
	public MetaHero metaHero
	{
		get
		{
			if (_metaHero == null)
				_metaHero = DBManager.getMetaHeroById(_heroId);
			return _metaHero;
		}
	}

	/// <summary>
	/// The level-up row of the hero's current level.
	/// </summary>
	public CardLevelUp cardLevelUp
	{
		get { return DBManager.GetCardLevelUp(_level, metaHero.cardRarity); }
	}

	/// <summary>
	/// The level-up row of the level after the current one: the cards and gold it needs.
	/// </summary>
	public CardLevelUp NextCardLevelup
	{
		get { return DBManager.GetCardLevelUp(_level + 1, metaHero.cardRarity); }
	}

	/// <summary>
	/// Absent keys keep 0 or an empty string.
	/// </summary>
	public static UserHero Parse(Dictionary<string, object> dictUserHero)
	{
		string userId = dictUserHero.ContainsKey("user_id") ? Convert.ToString(dictUserHero["user_id"]) : string.Empty;
		int heroId = dictUserHero.ContainsKey("hero_id") ? Convert.ToInt32(dictUserHero["hero_id"]) : 0;
		int level = dictUserHero.ContainsKey("level") ? Convert.ToInt32(dictUserHero["level"]) : 0;
		int count = dictUserHero.ContainsKey("count") ? Convert.ToInt32(dictUserHero["count"]) : 0;
		int xp = dictUserHero.ContainsKey("xp") ? Convert.ToInt32(dictUserHero["xp"]) : 0;
		return new UserHero(userId, heroId, level, count, xp);
	}
}
