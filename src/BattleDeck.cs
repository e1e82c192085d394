using System;
using System.Collections.Generic;

/// <summary>
/// A deck of hero cards for battle; the first card is the leader.
/// </summary>
public class BattleDeck
{
	bool _isActiveDeck;
	int _position;

	public UserHero[] userHeros;

	public BattleDeck(bool isActiveDeck, int deckSize, UserHero[] userHeroes, string userId, int position)
	{
		_isActiveDeck = isActiveDeck;
		userHeros = userHeroes;
		_position = position;
	}

	/// <summary>
	/// The deck the player battles with.
	/// </summary>
	public bool IsDefault
	{
		get { return _isActiveDeck; }
	}

	public int Position
	{
		get { return _position; }
	}

	public MetaHero LeaderMeta
	{
		get { return userHeros[0].metaHero; }
	}
}
