 
	/// <summary>
	/// Read-only chest definition holding its id, name, unlock time, cooldown, and gold and gem
	/// costs. The chest type is the id cast to ChestType, so ids must match that enum's values;
	/// ChestResponse reads timeToUnlock through the chest table keyed by that type.
	/// </summary>
	public class Chest
	{
		private int 
			_id, _timeToUnlock, _coolDownTime, _goldCost, _gemCost;
		private string _name;

		private ChestType _chestType;

		public Chest(int id, string name, int timeToUnlock, int coolDownTime, int goldCost, int gemCost)
		{
			this._id = id;
			this._name = name;
			this._timeToUnlock = timeToUnlock;
			this._coolDownTime = coolDownTime;
			this._goldCost = goldCost;
			this._gemCost = gemCost;
			this._chestType = (ChestType)this._id;
		}

		public int id { get { return this._id; } }
		public string name { get { return this._name; } }
		public int timeToUnlock { get { return this._timeToUnlock; } }
		public int goldCost { get { return this._goldCost; } }
		public int gemCost { get { return this._gemCost; } }
		public ChestType chestType { get { return this._chestType; } }
		public int CoolDownTime { get { return this._coolDownTime; } }
	}
