using System;
using System.Collections.Generic;
using System.Linq;
using FIZZJSON;
using PELRERO.Actions;
using PELRERO.Constants;
using PELRERO.FIZZEnum;
using PELRERO.Models;
using PELRERO.Service;
using PELRERO.Socket;
using PELRERO.Socket.Bridge;
using PELRERO.Utils;

namespace PELRERO.Managers
{
	/// <summary>
	/// One signed-in chat user: signs the device in to the chat service, opens its socket, sends the
	/// socket's events with their acknowledgements and keeps the user's rooms.
	/// </summary>
	internal class FIZZManager
	{
		readonly int internalFizzId;
		string userId;
		FIZZProfile fizzProfile = new FIZZProfile();
		FIZZUserProfile userProfile = new FIZZUserProfile();
		FIZZSocket socket;
		readonly List<FIZZRoom> rooms = new List<FIZZRoom>();

		public FIZZSocketManager SocketManager { get; private set; }
		public bool IsConnected { get; internal set; }
		public List<FIZZRoom> Rooms { get { return rooms; } }

		public FIZZManager(int internalFizzId)
		{
			this.internalFizzId = internalFizzId;
			SocketManager = new FIZZSocketManager(this);
		}

		public string GetUserId() { return userId; }
		public FIZZUserProfile GetUserProfile() { return userProfile; }
		public FIZZProfile GetFizzProfile() { return fizzProfile; }

		/// <summary>Signs the device in as a guest user; the socket opens once the service answers.</summary>
		public void Initialize(string gameId, string appSecretKey, string deviceId, PELREROEnvironment environment)
		{
			userId = deviceId;
			FIZZHttpService.CreateGuestUser(gameId, appSecretKey, deviceId, response => OnGuestUserCreated(response, environment), environment);
		}

		void OnGuestUserCreated(string response, PELREROEnvironment environment)
		{
			JSONClass json = FIZZUtil.GetJsonClass(response);
			JSONClass answer = json == null ? null : json["response"] as JSONClass;
			int errorCode;
			string token;
			FIZZUtil.ParseKey<int>(answer, "errorCode", out errorCode, "FIZZManager");
			FIZZUtil.ParseKey<string>(answer, "token", out token, "FIZZManager");
			if (answer == null || errorCode != 0 || string.IsNullOrEmpty(token))
			{
				FIZZLogger.E("Chat sign-in failed: " + response);
				return;
			}
			string value;
			FIZZUtil.ParseKey<string>(answer, "fizz_id", out value, "FIZZManager");
			fizzProfile.FizzId = value;
			userProfile.FizzId = value;
			FIZZUtil.ParseKey<string>(answer, "user_id", out value, "FIZZManager");
			userProfile.AppUserId = value;
			FIZZUtil.ParseKey<string>(answer, "nick", out value, "FIZZManager");
			userProfile.Nick = value;

			socket = new FIZZSocket(internalFizzId);
			socket.InitializeSocket(token, FIZZUtil.GetServerURL(environment), FIZZConstants.API_VERSION);
		}

		/// <summary>
		/// Sends an event over the socket; ack gets the service's answer, or the error: its error code,
		/// no answer, or no socket.
		/// </summary>
		public void Emit(string eventName, JSONClass data, Action<JSONClass, FIZZError> ack)
		{
			if (!IsConnected)
			{
				ack(null, FIZZErrorImpl.Create(FIZZErrorCode.ErrorCodeSocketNoUserBound, internalFizzId));
				return;
			}
			socket.EmitBinaryDataWithAck(eventName, data.ToString(), (text, isNullResponse) =>
			{
				JSONClass answer = isNullResponse ? null : FIZZUtil.GetJsonClass(text);
				if (answer == null)
				{
					ack(null, FIZZErrorImpl.Create(FIZZErrorCode.ErrorCodeNoAck, internalFizzId));
					return;
				}
				int errorCode;
				string errorMsg;
				FIZZUtil.ParseKey<int>(answer, "errorCode", out errorCode, "FIZZManager");
				FIZZUtil.ParseKey<string>(answer, "errorMsg", out errorMsg, "FIZZManager");
				ack(answer, errorCode == 0 ? null : FIZZErrorImpl.Create((FIZZErrorCode)errorCode, internalFizzId, errorMsg));
			});
		}

		public FIZZRoom GetRoom(string roomId)
		{
			return rooms.FirstOrDefault(r => r.RoomId == roomId);
		}

		/// <summary>The private room this user shares with the given user, if there is one.</summary>
		public FIZZRoom GetPrivateChatRoom(string fizzUserId)
		{
			return rooms.FirstOrDefault(r => r.RoomType == FIZZRoomType.RoomTypePrivateRoom && r.Members.Any(m => m.FizzId == fizzUserId));
		}

		/// <summary>A room from the service's JSON; a room already known keeps its place and its actions.</summary>
		public FIZZRoom AddRoom(JSONClass json)
		{
			FIZZRoom room = new FIZZRoom(internalFizzId, json);
			FIZZRoom known = GetRoom(room.RoomId);
			if (known != null)
				return known;
			rooms.Add(room);
			return room;
		}

		/// <summary>The action model of an action's JSON by its type; null for a type the chat does not show.</summary>
		public FIZZActionImpl CreateAction(JSONClass actionDict)
		{
			JSONArray extensions;
			FIZZUtil.ParseKey<JSONArray>(actionDict, "extensions", out extensions, "FIZZManager");
			JSONClass extDict = extensions == null ? null : extensions[0] as JSONClass;
			int type;
			FIZZUtil.ParseKey<int>(extDict, "id", out type, "FIZZManager");
			switch ((FIZZActionType)type)
			{
				case FIZZActionType.ActionChatMessage: return new FIZZChatMessageAction(internalFizzId, actionDict, extDict);
				case FIZZActionType.ActionCustom: return new FIZZCustomAction(internalFizzId, actionDict, extDict);
			}
			return null;
		}
	}
}
