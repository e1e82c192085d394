/*
 * Holds the gold, gems and heroes a chest grants, built either from given values or from a server
 * dictionary.
 */
using System;
using System.Collections.Generic;

	public class ChestReward
	{
		int _goldAmount=0;
		int _gemsAmount=0;
		List<UserHero> _userHeroList = null;

		/// <summary>
		/// Keeps the caller's list reference as it is, so later changes to that list show through
		/// UserHeroList.
		/// </summary>
		public ChestReward( int gold, int gems, List<UserHero> userHeroList)
		{
			SetDataManually(gold, gems, userHeroList);
		}

		public ChestReward(Dictionary<string, object> dict)
		{
			Parse(dict);
		}
		
		private void Parse(Dictionary<string, object> dict)
		{
			// A missing gold or gems key leaves that amount at 0.
			if (dict.ContainsKey("gold"))
				_goldAmount = Convert.ToInt32(dict["gold"]);
			if (dict.ContainsKey("gems"))
				_gemsAmount = Convert.ToInt32(dict["gems"]);
			if (dict.ContainsKey("gems"))
				_gemsAmount = Convert.ToInt32(dict["gems"]);
			// "heroes" must be an object array whose items are string-keyed dictionaries, each
			// parsed by UserHero.Parse; other shapes throw InvalidCastException. Without this key,
			// UserHeroList stays null rather than empty.
			if (dict.ContainsKey("heroes"))
			{
				// User heros
				var arrHeroes = (object[])dict["heroes"];
				List<UserHero> userHeroList = new List<UserHero>();
				foreach (object obj in arrHeroes)
				{
					Dictionary<string, object> dictUserHero = (Dictionary<string, object>)obj;
					UserHero userHero = UserHero.Parse(dictUserHero);
					userHeroList.Add(userHero);
				}
    
                this._userHeroList = userHeroList;
            }

		}

		private void SetDataManually(int gold, int gems, List<UserHero> userHeroList)
		{
			this._goldAmount = gold;
			this._gemsAmount = gems;
			this._userHeroList = userHeroList;
		}

		

		public int GoldAmount
		{
			get { return _goldAmount; }
		}

		public int GemsAmount
		{
			get { return _gemsAmount; }
		}

		public List<UserHero> UserHeroList
		{
			get {return _userHeroList;}
		}
	}
