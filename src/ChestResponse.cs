/*
 * Turns a server dictionary describing a user's chest into a read-only record and reports how long
 * the chest still needs to unlock. Parse reads each known key when it is present and passes the
 * values to the constructor. The constructor also looks up the chest type's unlock time in
 * DBManager's chest table. RemaingTimeToUnlock then compares that total with the current server
 * time and the unlock start stamp.
 */
using System;
using System.Collections.Generic;

	public class ChestResponse
	{
		int _status = 0;
		int _createdTs = 0;
		string _userId = string.Empty;
		int _unlockingStartedAt = 0;
		ChestType _chestType = ChestType.NONE;
		ChestSlotType _chestSlot = ChestSlotType.NONE;
		int _modifiedTs = 0;
		int _arenaLevel = 0;
		int _id = 0;
		int _totalTime = 0;

		public ChestResponse(
			int status,
			int createdTs,
			string userId,
			int unlockingStartedAt,
			ChestType chestType,
			ChestSlotType chestSlot,
			int modifiedTs,
			int arenaLevel,
			int id)
		{
			this._status = status;
			this._createdTs = createdTs;
			this._userId = userId;
			this._unlockingStartedAt = unlockingStartedAt;
			this._chestType = chestType;
			this._chestSlot = chestSlot;
			this._modifiedTs = modifiedTs;
			this._arenaLevel = arenaLevel;
			this._id = id;
			// The table is fetched on every construction. A chest type missing from it leaves the
			// total time at 0.
			Dictionary<ChestType, Chest> chests = DBManager.getAllChestTypes();
			if (chests.ContainsKey(this._chestType))
				this._totalTime = chests[this._chestType].timeToUnlock;
			else
				this._totalTime = 0;
		}

		public int Status
		{
			get { return this._status; }
		}

		public int CreatedTs
		{
			get { return this._createdTs; }
		}

		public string UserId
		{
			get { return this._userId; }
		}

		public int UnlockingStartedAt
		{
			get { return this._unlockingStartedAt; }
		}
 
		/// <summary>
		/// Returns -1 when unlocking has not started (a start stamp of 0 or below); otherwise it
		/// returns the remaining time, clamped at 0. For example, total 3600 started at 1000 gives
		/// 3000 at server time 1600. At 4700 the difference is -100, so it returns 0.
		/// </summary>
		public int RemaingTimeToUnlock()
		{
			if (UnlockingStartedAt > 0)
			{
				// Convert.ToInt32 throws OverflowException if the server time does not fit in an
				// int.
				int currentTime = Convert.ToInt32(M3GameCache.GetServerTime());
				int timespan = currentTime - UnlockingStartedAt;
				return _totalTime - timespan >= 1 ? _totalTime - timespan : 0 ;
			}
			else
				return -1;
		}


		public ChestType chestType
		{
			get { return this._chestType; }
		}

		public ChestSlotType chestSlot
		{
			get { return this._chestSlot; }
		}


		public int ModifiedTs
		{
			get { return this._modifiedTs; }
		}

		public int ArenaLevel
		{
			get { return this._arenaLevel; }
		}

		public int Id
		{
			get { return this._id; }
		}
		public int TotalTime
		{
			get { return this._totalTime; }
		}

		public static ChestResponse Parse(Dictionary<string, object> dictUserChest)
		{
			int status = 0;
			int createdTs = 0;
			string userId = string.Empty;
			int unlockingStartedAt = 0;
			var chestType = ChestType.NONE;
			var chestSlot = ChestSlotType.NONE;
			int modifiedTs = 0;
			int arenaLevel = 0;
			int id = 0;

			// Each key is optional, and a missing key keeps the default above (0, an empty string
			// or NONE). Present values go through Convert, so a value that cannot be converted
			// throws.
			if (dictUserChest.ContainsKey("status"))
				status = Convert.ToInt32(dictUserChest["status"]);
			if (dictUserChest.ContainsKey("created_ts"))
				createdTs = Convert.ToInt32(dictUserChest["created_ts"]);
			if (dictUserChest.ContainsKey("user_id"))
				userId = Convert.ToString(dictUserChest["user_id"]);
			if (dictUserChest.ContainsKey("unlocking_started_at"))
				unlockingStartedAt = Convert.ToInt32(dictUserChest["unlocking_started_at"]);
			if (dictUserChest.ContainsKey("chest_type"))
				chestType = (ChestType)Convert.ToInt32(dictUserChest["chest_type"]);
			if (dictUserChest.ContainsKey("slot"))
				chestSlot = (ChestSlotType)Convert.ToInt32(dictUserChest["slot"]);
			if (dictUserChest.ContainsKey("modified_ts"))
				modifiedTs = Convert.ToInt32(dictUserChest["modified_ts"]);
			if (dictUserChest.ContainsKey("arena_level"))
				arenaLevel = Convert.ToInt32(dictUserChest["arena_level"]);
			if (dictUserChest.ContainsKey("id"))
				id = Convert.ToInt32(dictUserChest["id"]);

			ChestResponse result = new ChestResponse(
				status,
				createdTs,
				userId,
				unlockingStartedAt,
				chestType,
				chestSlot,
				modifiedTs,
				arenaLevel,
				id);

			return result;
		}
	}
