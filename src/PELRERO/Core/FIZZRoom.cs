using System.Collections.Generic;
using System.Linq;
using FIZZJSON;
using PELRERO.Actions;
using PELRERO.FIZZEnum;
using PELRERO.Utils;

namespace PELRERO
{
	/// <summary>A chat room the user is in: its members and the actions (messages) known so far, oldest first.</summary>
	public class FIZZRoom : FIZZObject
	{
		public string RoomId { get; private set; }
		public string Name { get; private set; }
		public FIZZRoomType RoomType { get; private set; }
		public List<FIZZUserProfile> Members { get; private set; }
		public List<FIZZAction> Actions { get; private set; }
		/// <summary>True once the room's earlier actions were fetched from the service.</summary>
		public bool IsHistoryFetched { get; internal set; }

		internal FIZZRoom(int internalFizzId, JSONClass json) : base(internalFizzId)
		{
			Actions = new List<FIZZAction>();
			string value;
			FIZZUtil.ParseKey<string>(json, "roomID", out value, ClassName);
			RoomId = value;
			FIZZUtil.ParseKey<string>(json, "name", out value, ClassName);
			Name = value;
			FIZZRoomType type;
			FIZZUtil.ParseCustomTypeKey<FIZZRoomType>(json, "type", out type, ClassName);
			RoomType = type;
			Members = new List<FIZZUserProfile>();
			JSONArray users;
			if (FIZZUtil.ParseKey<JSONArray>(json, "users", out users, ClassName))
				foreach (JSONNode user in users.Childs)
					Members.Add(FIZZUserProfile.FromJson(user as JSONClass));
		}

		/// <summary>Adds an action once (by its id), keeping the list in the order the service gave them ids.</summary>
		internal bool AddAction(FIZZAction action)
		{
			if (action.ActionId != null && Actions.Any(a => a.ActionId == action.ActionId))
				return false;
			Actions.Add(action);
			return true;
		}

		/// <summary>The room's earlier actions come first; those that arrived since and are not among them follow.</summary>
		internal void SetHistory(List<FIZZAction> history)
		{
			List<FIZZAction> since = Actions.Where(a => !history.Any(h => h.ActionId == a.ActionId)).ToList();
			Actions.Clear();
			Actions.AddRange(history);
			Actions.AddRange(since);
			IsHistoryFetched = true;
		}
	}
}
