	/// <summary>
	/// Describes a hero card: identity, faction, card type and rarity, skill function and mana
	/// cost, level cap, silver, gold and sale prices, texts, animation scale and arena level, with
	/// ArenaLevel the only settable property. The constructor stores the given values through
	/// setValues, which turns an animation scale of 0 into 0.01. It then asks DBManager for the
	/// card's HP and skill parameter string at level 1, so Hp and PrimarySkillFunctionParameters
	/// hold level 1 values and every construction calls the database. IsLeader is true only for
	/// CardType.Leader. MaxLevel is the cap CardLevelUp compares levels against.
	/// </summary>
	public class MetaHero
	{
		private int _id,_primarySkillFunctionId, _primarySkillManaRequired, _maxLevel, _hp, _silverCost, _goldCost, _saleCost, _arenaLevel;
		private string _animationId, _name,
						_SkillFunctionParameters, 
						_title, _description, _skillDescription;
		private float _animationScale;
		private Faction _faction;
		private CardType _cardType;
		private CardRarity _cardRarity;

		public MetaHero(
			int id, string animationId, string name,
			Faction faction, CardType cardType, CardRarity cardRarity, 
			int primarySkillFunctionId, int primarySkillManaRequired, 
			int maxLevel, int silverCost, int goldCost, int saleCost,
			string title, string description, string skillDescription, float animationScale,
			int arenaLevel
			)
		{
			setValues(id, animationId, name, faction, cardType, cardRarity, primarySkillFunctionId, primarySkillManaRequired, maxLevel, silverCost, goldCost, saleCost, title, description, skillDescription, animationScale, arenaLevel);
			GetCardHPAndParams(this._id, 1, ref _hp, ref _SkillFunctionParameters);
		}

		public int ArenaLevel
		{
			get { return this._arenaLevel; }
			set { this._arenaLevel = value; }
		}

		public int Id {
			get {
				return _id;
			}
		}

		public string AnimationId {
			get {
				return _animationId;
			}
		}

		public string Name {
			get {
				return _name;
			}
		}

		public Faction faction {
			get {
				return _faction;
			}
		}

		public CardType cardType {
			get {
				return _cardType;
			}
		}

		public CardRarity cardRarity {
			get {
				return _cardRarity;
			}
		}
			
		
		public int Hp {
			get {
				return _hp;
			}
		}

		public int  PrimarySkillFunctionId {
			get {
				return _primarySkillFunctionId;
			}
		}

		public string  PrimarySkillFunctionParameters {
			get {
				return _SkillFunctionParameters;
			}
		}

		public int  PrimarySkillManaRequired {
			get {
				return _primarySkillManaRequired;
			}
		}

		public int  SilverCost {
			get {
				return _silverCost;
			}
		}

		public int  MaxLevel {
			get {
				return _maxLevel;
			}
		}

		public int  GoldCost
        {
			get {
				return _goldCost;
			}
		}

		public int  SaleCost {
			get {
				return _saleCost;
			}
		}

		public bool IsLeader {
			get{
				return cardType == CardType.Leader;
			}
		}

		public string  Title {
			get {
				return _title;
			}
		}

		public string  Description {
			get {
				return _description;
			}
		}

		public string  SkillDescription {
			get {
				return _skillDescription;
			}
		}

		public float  AnimationScale {
			get {
				return _animationScale;
			}
		}

		private void setValues(
			int id, string animationId, string name,
			Faction faction, CardType cardType, CardRarity cardRarity, 
			int primarySkillFunctionId, int primarySkillManaRequired, 
			int maxLevel, int silverCost, int goldCost, int saleCost,
			string title, string description, string skillDescription, float animationScale,int arenaLevel)
		{
			this._id = id;
			this._animationId = animationId;
			this._name = name;
			this._faction = faction;
			this._cardType = cardType;
			this._cardRarity = cardRarity;
			this._maxLevel = maxLevel;
			this._primarySkillManaRequired = primarySkillManaRequired;
			this._primarySkillFunctionId = primarySkillFunctionId;
			this._silverCost = silverCost;
			this._goldCost = goldCost;
			this._saleCost = saleCost;
			this._title = title;
			this._description = description;
			this._skillDescription = skillDescription;
			if(animationScale == 0)
				animationScale = .01f;
			this._animationScale = animationScale;
			this._arenaLevel = arenaLevel;
		}

		public static void GetCardHPAndParams(int heroId, int level, ref int hp, ref string parameters){
			DBManager.GetCardHPAndParams(heroId, level, ref hp, ref parameters);
		}
	}
