using System;
using System.Collections.Generic;
using FIZZJSON;
using PELRERO.Actions;
using PELRERO.Events;
using PELRERO.FIZZEnum;
using PELRERO.Managers;
using PELRERO.Requests;
using PELRERO.Utils;

namespace PELRERO
{
	/// <summary>
	/// The chat library's calls for the game's one user: sign in and connect, the user's rooms,
	/// private rooms, sending actions (messages) and changing the chat nick. A request is made by a
	/// Create... call and sent by the matching Process... call, whose callback gets the error, if any.
	/// </summary>
	public static class FIZZ
	{
		const int InternalFizzId = 0;

		static FIZZManager Manager
		{
			get { return FIZZUserManager.Instance.GetFizzManagerForUser(InternalFizzId); }
		}

		/// <summary>Signs this device in to the chat service with the app's keys and opens the socket;
		/// FIZZEvents.OnSocketConnected tells when it is open.</summary>
		public static void Initialize(string gameId, string appSecretKey, string deviceId)
		{
			Manager.Initialize(gameId, appSecretKey, deviceId, PELREROEnvironment.PELREROProductionEnvironment);
		}

		public static bool IsConnected()
		{
			return Manager.IsConnected;
		}

		/// <summary>The signed-in user's chat profile (its FIZZ id and nick).</summary>
		public static FIZZUserProfile GetUserProfile()
		{
			return Manager.GetUserProfile();
		}

		public static List<FIZZRoom> GetRooms()
		{
			return Manager.Rooms;
		}

		public static FIZZRoom GetRoom(string roomId)
		{
			return Manager.GetRoom(roomId);
		}

		public static FIZZRoom GetPrivateChatRoom(string fizzUserId)
		{
			return Manager.GetPrivateChatRoom(fizzUserId);
		}

		public static FIZZError CreatePrivateChatRoomCreationRequest(string fizzUserId, out FIZZCreateRoomRequest request)
		{
			request = null;
			if (string.IsNullOrEmpty(fizzUserId))
				return FIZZErrorImpl.Create(FIZZErrorCode.ErrorCodeMissingParameter, InternalFizzId);
			request = new FIZZCreateRoomRequest { RoomType = FIZZRoomType.RoomTypePrivateRoom, UserIds = new List<string> { fizzUserId } };
			return null;
		}

		/// <summary>Makes the room; the callback runs first, then FIZZEvents.OnRoomCreated with the room.</summary>
		public static void ProcessChatRoomCreationRequest(FIZZCreateRoomRequest request, Action<FIZZCreateRoomRequest, FIZZError> callback)
		{
			if (request == null)
			{
				callback(null, FIZZErrorImpl.Create(FIZZErrorCode.ErrorCodeMissingParameter, InternalFizzId));
				return;
			}
			JSONClass data = new JSONClass();
			data.Add("type", new JSONData((int)request.RoomType));
			JSONArray users = new JSONArray();
			foreach (string userId in request.UserIds)
				users.Add(userId);
			data.Add("users", users);
			Manager.Emit("createRoom", data, (answer, error) =>
			{
				if (error == null)
					request.Room = Manager.AddRoom(answer["room"] as JSONClass);
				callback(request, error);
				if (error == null)
					FIZZEvents.OnRoomCreated(request.Room);
			});
		}

		public static FIZZError CreateCustomActionSendRequest(string data, string roomId, out FIZZActionRequest request, out FIZZCustomAction model)
		{
			model = new FIZZCustomAction(InternalFizzId, data, roomId);
			return CreateSendRequest(model, out request);
		}

		public static void ProcessCustomActionSendRequest(FIZZActionRequest request, Action<FIZZActionRequest, FIZZCustomAction, FIZZError> callback)
		{
			SendAction(request, error => callback(request, request == null ? null : (FIZZCustomAction)request.Action, error));
		}

		public static FIZZError CreateChatMessageSendRequest(string message, string roomId, out FIZZActionRequest request, out FIZZChatMessageAction model)
		{
			model = new FIZZChatMessageAction(InternalFizzId, message, roomId);
			return CreateSendRequest(model, out request);
		}

		public static void ProcessChatMessageSendRequest(FIZZActionRequest request, Action<FIZZActionRequest, FIZZChatMessageAction, FIZZError> callback)
		{
			SendAction(request, error => callback(request, request == null ? null : (FIZZChatMessageAction)request.Action, error));
		}

		/// <summary>A request to send the action; none when the action has no room.</summary>
		static FIZZError CreateSendRequest(FIZZTextAction model, out FIZZActionRequest request)
		{
			FIZZError error = model.Validate();
			request = error == null ? new FIZZActionRequest { Action = model } : null;
			return error;
		}

		/// <summary>Sends an action to its room; it comes back to every member, this user too, through
		/// FIZZEvents. A sent action gets its id and counts as published; a refused one as failed.</summary>
		static void SendAction(FIZZActionRequest request, Action<FIZZError> callback)
		{
			if (request == null)
			{
				callback(FIZZErrorImpl.Create(FIZZErrorCode.ErrorCodeMissingParameter, InternalFizzId));
				return;
			}
			FIZZActionImpl action = request.Action;
			Manager.Emit("sendAction", action.ActionDictionary(), (answer, error) =>
			{
				if (error == null)
				{
					action.ActionId = answer["action_id"];
					action.DeliveryState = FIZZActionState.ActionStatePublished;
				}
				else
				{
					action.DeliveryState = FIZZActionState.ActionStateFailed;
				}
				callback(error);
			});
		}

		/// <summary>Fetches a room's earlier actions into it; FIZZEvents.OnRoomHistorySynced follows.</summary>
		public static void FetchActionHistory(FIZZRoom room, Action<FIZZRoom, FIZZError> callback)
		{
			JSONClass data = new JSONClass();
			data.Add("roomID", room.RoomId);
			Manager.Emit("fetchActionHistory", data, (answer, error) =>
			{
				if (error == null)
				{
					List<FIZZAction> history = new List<FIZZAction>();
					foreach (JSONNode node in answer["actions"].Childs)
					{
						FIZZActionImpl action = Manager.CreateAction(node as JSONClass);
						if (action != null)
							history.Add(action);
					}
					room.SetHistory(history);
				}
				callback(room, error);
				if (error == null)
					FIZZEvents.OnRoomHistorySynced(room.RoomId, room);
			});
		}

		public static FIZZUpdateProfileRequest CreateUpdateProfileNickRequest(string nick)
		{
			return new FIZZUpdateProfileRequest { Nick = nick };
		}

		/// <summary>Changes the user's chat nick; later actions carry the new nick.</summary>
		public static void ProcessUpdateProfileRequest(FIZZUpdateProfileRequest request, Action<FIZZUpdateProfileRequest, FIZZError> callback)
		{
			JSONClass data = new JSONClass();
			data.Add("nick", request.Nick);
			Manager.Emit("updateProfile", data, (answer, error) =>
			{
				if (error == null)
					Manager.GetUserProfile().Nick = request.Nick;
				callback(request, error);
			});
		}
	}
}
