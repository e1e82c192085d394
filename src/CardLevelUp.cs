/*
 * Holds one card upgrade step as read-only values: id, rarity, target level, and the cards and
 * gold it needs. It formats the card count for display, showing "Max" once the hero's level cap is
 * reached.
 */
using System;

	public class CardLevelUp
	{
		int _id;
		int _rarity;
		int _level;
		int _cards;
		int _gold;

		public CardLevelUp (int id, int rarity, int level, int cards, int gold)
		{
			_id = id;
			_rarity = rarity;
			_level = level;
			_cards = cards;
			_gold = gold;
		}

		public int Id {
			get {
				return _id;
			}
		}

		public int Rarity {
			get {
				return _rarity;
			}
		}

		public int Level {
			get {
				return _level;
			}
		}

		public int CardsCount {
			get {
				return _cards;
			}
		}

		public int Gold {
			get {
				return _gold;
			}
		}

		/// <summary>
		/// Int32.MaxValue in the card count is shown as "Max" instead of a number.
		/// </summary>
		public string CardsCountFormatted {
			get {
				return (_cards != Int32.MaxValue) ? _cards.ToString() : "Max";
			}
		}
	
		public static  string GetCardsCountFormatted(CardLevelUp nextLevelUp, MetaHero metaHero) 
		{
			// Checks the level before this step. With MaxLevel 10, a step to level 11 gives 10 >=
			// 10 and shows "Max"; a step to level 10 shows its card count.
			if (IsMaxLevelAchieved(nextLevelUp.Level - 1, metaHero)) {
				return "Max";
			}
			else
				return nextLevelUp._cards.ToString ();
		}
		
		public static bool IsMaxLevelAchieved(int level, MetaHero metaHero) 
		{
			return level >= metaHero.MaxLevel;

		}

	}
