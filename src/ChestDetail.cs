/*
 * Read-only record describing a chest at one arena level. It holds ids and a card count, and keeps
 * card probability, guaranteed cards and the gem and gold ranges as unparsed strings.
 */
using UnityEngine;

public class ChestDetail
{
  private int _id;
  private int _chestId;
  private int _arenaLevel;
  private int _cardCount;
  private string _cardProb;
  /// <summary>
  /// UnlockChestPopup rewrites this string's R, E, C and L letters into rarity names, and an empty
  /// value hides its guaranteed-cards row.
  /// </summary>
  private string _cardMusthave;
  private string _gemsRange;
  private string _goldRange;

  public ChestDetail(int id, int chestId, int arenaLevel, int cardCount, string cardProb, string cardMusthave, string gemsRange, string goldRange)
  {
    _id = id;
    _chestId = chestId;
    _arenaLevel = arenaLevel;
    _cardCount = cardCount;
    _cardProb = cardProb;
    _cardMusthave = cardMusthave;
    _gemsRange = gemsRange;
    _goldRange = goldRange;
  }

  public int Id{
    get {
      return _id;
    }
  }

  public int ChestId{
    get {
      return _chestId;
    }
  }

  public int ArenaLevel{
    get {
      return _arenaLevel;
    }
  }

  public int CardCount{
    get {
      return _cardCount;
    }
  }

  public string CardProb{
    get {
      return _cardProb;
    }
  }

  public string CardMusthave{
    get {
      return _cardMusthave;
    }
  }

  public string GemsRange{
    get {
      return _gemsRange;
    }
  }

  public string GoldRange{
    get {
      return _goldRange;
    }
  }
}
