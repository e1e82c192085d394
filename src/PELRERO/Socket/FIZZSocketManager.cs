using FIZZJSON;
using PELRERO.Actions;
using PELRERO.Events;
using PELRERO.Managers;
using PELRERO.Utils;

namespace PELRERO.Socket
{
	/// <summary>
	/// Turns the socket's events into the user's state and the FIZZEvents hooks: connected (with the
	/// user's rooms), disconnected, a room joined, an action in a room, a profile changed. The events
	/// carry JSON.
	/// </summary>
	internal class FIZZSocketManager
	{
		readonly FIZZManager manager;

		public FIZZSocketManager(FIZZManager manager)
		{
			this.manager = manager;
		}

		public void HandleSocketEventCallback(string eventName, string eventData, bool isNullResponse)
		{
			FIZZLogger.D("socket event " + eventName + " " + eventData);
			JSONClass json = isNullResponse ? null : FIZZUtil.GetJsonClass(eventData);
			switch (eventName)
			{
				case "connect":
					manager.IsConnected = true;
					manager.Emit("userRooms", new JSONClass(), OnUserRooms);
					break;
				case "disconnect":
					manager.IsConnected = false;
					FIZZEvents.OnSocketDisconnected();
					break;
				case "error":
					FIZZLogger.E("Chat socket: " + eventData);
					break;
				case "onJoinRoom":
					if (json != null)
						FIZZEvents.OnRoomJoined(manager.AddRoom(json["room"] as JSONClass));
					break;
				case "onAction":
					if (json != null)
						OnAction(json);
					break;
				case "onUpdateProfile":
					if (json != null)
						OnUpdateProfile(FIZZUserProfile.FromJson(json["profile"] as JSONClass));
					break;
			}
		}

		void OnUserRooms(JSONClass answer, FIZZError error)
		{
			if (error != null)
				FIZZLogger.E("Chat rooms: " + error.ErrorMessage);
			else
				foreach (JSONNode room in answer["rooms"].Childs)
					manager.AddRoom(room as JSONClass);
			FIZZEvents.OnSocketConnected();
			foreach (FIZZRoom room in manager.Rooms.ToArray())
				FIZZEvents.OnRoomActive(room);
		}

		/// <summary>An action of a known room is added to it once, then told to the hook of its type.</summary>
		void OnAction(JSONClass json)
		{
			FIZZActionImpl action = manager.CreateAction(json);
			FIZZRoom room = action == null ? null : manager.GetRoom(action.RoomId);
			if (room == null || !room.AddAction(action))
				return;
			if (action is FIZZChatMessageAction)
				FIZZEvents.OnChatMessageAction((FIZZChatMessageAction)action);
			else if (action is FIZZCustomAction)
				FIZZEvents.OnCustomAction((FIZZCustomAction)action);
			FIZZEvents.OnRoomHistoryUpdate(room.RoomId, room);
		}

		/// <summary>The user's own new nick is taken as its profile's.</summary>
		void OnUpdateProfile(FIZZUserProfile profile)
		{
			if (profile.FizzId == manager.GetFizzProfile().FizzId)
			{
				manager.GetUserProfile().Nick = profile.Nick;
				FIZZEvents.OnProfileNickUpdate(profile.Nick);
			}
			FIZZEvents.OnUpdateProfile(profile);
		}
	}
}
