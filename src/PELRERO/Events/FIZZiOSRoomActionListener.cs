using AOT;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using FIZZJSON;
using PELRERO.Actions;
using PELRERO.Managers;
using PELRERO.Utils;
using UnityEngine;

namespace PELRERO.Events {

	/// <summary>
	/// Interop with the native iOS plugin, to serve as a
	/// listener for room-based FIZZ actions.
	/// </summary>
	public class FIZZiOSRoomActionListener {
		/// <summary>
		/// Every native entry point uses the "__Internal" library name because the iOS plugin is
		/// statically linked into the app binary. EntryPoint must match the exported native symbol
		/// exactly, or the call fails at runtime.
		/// </summary>
		[DllImport ("__Internal", EntryPoint="_RegisterRoomHistoryUpdateCallback")]
		private static extern void _RegisterRoomHistoryUpdateCallback(RoomHistoryUpdateDelegate callback);
		/// <summary>
		/// Each extern takes the matching private delegate type, which is what the marshaller turns
		/// into a native function pointer.
		/// </summary>
		[DllImport ("__Internal", EntryPoint="_RegisterRoomHistorySyncedCallback")]
		private static extern void _RegisterRoomHistorySyncedCallback(RoomHistorySyncedDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterCustomActionCallback")]
		private static extern void _RegisterCustomActionCallback(CustomActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterChatMessageActionCallback")]
		private static extern void _RegisterChatMessageActionCallback(ChatMessageActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterKickUserActionCallback")]
		private static extern void _RegisterKickUserActionCallback(KickUserActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterAppKickedUserActionCallback")]
		private static extern void _RegisterAppKickedUserActionCallback(AppKickedUserActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterJoinRoomActionCallback")]
		private static extern void _RegisterJoinRoomActionCallback(JoinRoomActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterJoinRoomRequestActionCallback")]
		private static extern void _RegisterJoinRoomRequestActionCallback(JoinRoomRequestActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterLeaveRoomActionCallback")]
		private static extern void _RegisterLeaveRoomActionCallback(LeaveRoomActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterAppRemovedUserActionCallback")]
		private static extern void _RegisterAppRemovedUserActionCallback(AppRemovedUserActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterUpdateRoomNameActionCallback")]
		private static extern void _RegisterUpdateRoomNameActionCallback(UpdateRoomNameActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterUpdateRoomPasswordActionCallback")]
		private static extern void _RegisterUpdateRoomPasswordActionCallback(UpdateRoomPasswordActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterUpdateRoomSettingsActionCallback")]
		private static extern void _RegisterUpdateRoomSettingsActionCallback(UpdateRoomSettingsActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterUpdateRoomLimitActionCallback")]
		private static extern void _RegisterUpdateRoomLimitActionCallback(UpdateRoomLimitActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterUpdateRoomAvatarActionCallback")]
		private static extern void _RegisterUpdateRoomAvatarActionCallback(UpdateRoomAvatarActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterUpdateProfileActionCallback")]
		private static extern void _RegisterUpdateProfileActionCallback(UpdateProfileActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterRoomInviteActionCallback")]
		private static extern void _RegisterRoomInviteActionCallback(RoomInviteActionDelegate callback);
		[DllImport ("__Internal", EntryPoint="_RegisterCancelRoomInviteActionCallback")]
		private static extern void _RegisterCancelRoomInviteActionCallback(CancelRoomInviteActionDelegate callback);
		/// <summary>
		/// Registered after the single-action callbacks, but each registration is independent, so
		/// the order here matters only for readability.
		/// </summary>
		[DllImport("__Internal", EntryPoint="_RegisterTranslateChatMessageActionsCallback")]
		private static extern void _RegisterTranslateChatMessageActionsCallback(TranslateChatMessageActionsDelegate callback);
		[DllImport("__Internal", EntryPoint="_RegisterAdminRejectedRequestActionCallback")]
		private static extern void _RegisterAdminRejectedRequestActionCallback(AdminRejectedRequestActionDelegate callback);
		[DllImport("__Internal", EntryPoint="_RegisterUserCanceledRequestActionCallback")]
		private static extern void _RegisterUserCanceledRequestActionCallback(UserCanceledRequestActionDelegate callback);
		[DllImport("__Internal", EntryPoint="_RegisterUserRejectedInviteActionCallback")]
		private static extern void _RegisterUserRejectedInviteActionCallback(UserRejectedInviteActionDelegate callback);

		/// <summary>
		/// Registers the callbacks to receive call FIZZ actions.
		/// </summary>
		public void RegisterCallbacks() {
			// Register room history update action callback.
			_RegisterRoomHistoryUpdateCallback(RoomHistoryUpdate);
			// History synced is a separate callback from history update, and each passes only the
			// room id to the event manager. Listeners for the two events must not assume they
			// arrive together.
			_RegisterRoomHistorySyncedCallback(RoomHistorySynced);

			// Register room action callbacks.
			_RegisterCustomActionCallback(CustomAction);
			// Every handler passed here is a static method marked MonoPInvokeCallback. Under AOT,
			// native code can only call back into managed methods that are static and carry this
			// attribute. An instance method or lambda would fail when native code calls it.
			_RegisterChatMessageActionCallback(ChatMessageAction);
			_RegisterKickUserActionCallback(KickUserAction);
			_RegisterAppKickedUserActionCallback(AppKickedUserAction);
			_RegisterJoinRoomActionCallback(JoinRoomAction);
			_RegisterJoinRoomRequestActionCallback(JoinRoomRequestAction);
			_RegisterLeaveRoomActionCallback(LeaveRoomAction);
			_RegisterAppRemovedUserActionCallback(AppRemovedUserAction);
			// Name, password, settings, limit and avatar updates all build the same
			// FIZZRoomSettingsAction type. The only thing that distinguishes them for listeners is
			// which event-manager method each one calls.
			_RegisterUpdateRoomNameActionCallback(UpdateRoomNameAction);
			_RegisterUpdateRoomPasswordActionCallback(UpdateRoomPasswordAction);
			_RegisterUpdateRoomSettingsActionCallback(UpdateRoomSettingsAction);
			_RegisterUpdateRoomLimitActionCallback(UpdateRoomLimitAction);
			_RegisterUpdateRoomAvatarActionCallback(UpdateRoomAvatarAction);
			_RegisterUpdateProfileActionCallback(UpdateProfileAction);
			_RegisterRoomInviteActionCallback(RoomInviteAction);
			_RegisterCancelRoomInviteActionCallback(CancelRoomInviteAction);
			// Translations are registered with a delegate whose parameter is called action, but
			// the handler treats the payload as an array of actions.
			_RegisterTranslateChatMessageActionsCallback(TranslateChatMessageActions);
			_RegisterAdminRejectedRequestActionCallback(AdminRejectedRequestAction);
			_RegisterUserCanceledRequestActionCallback(UserCanceledRequestAction);
			// Registration only passes function pointers to native code and holds no state on this
			// instance. Calling RegisterCallbacks again registers the same static handlers again.
			_RegisterUserRejectedInviteActionCallback(UserRejectedInviteAction);
		}

		/// <summary>
		/// Callback invoked when room history updates.
		/// </summary>
		/// <param name="roomId">Identifier of the room with new history.</param>
		[MonoPInvokeCallback(typeof(RoomHistoryUpdateDelegate))]
		protected static void RoomHistoryUpdate(string roomId) {
			// The room id is forwarded unchanged, with no null or empty check in this method.
			FIZZEventManager.OnRoomHistoryUpdate(roomId);
		}

		/// <summary>
		/// Callback invoked each time room history has been synced.
		/// </summary>
		/// <param name="roomId">Identifier of the room whose history was synced.</param>
		[MonoPInvokeCallback(typeof(RoomHistorySyncedDelegate))]
		protected static void RoomHistorySynced(string roomId) {
			// The room id is forwarded unchanged, with no null or empty check in this method.
			FIZZEventManager.OnRoomHistorySynced(roomId);
		}

		/// <summary>
		/// Callback invoked to translate a string into a custom FIZZ action.
		/// </summary>
		/// <param name="action">A JSON string representing a custom room action.</param>
		[MonoPInvokeCallback(typeof(CustomActionDelegate))]
		protected static void CustomAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a custom room action.
			FIZZCustomAction customAction = FIZZCustomActionImpl.Create(json);
			// Send the custom room action to the event manager.
			FIZZEventManager.OnCustomAction(customAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a chat message action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a chat message room action.
		/// </param>
		[MonoPInvokeCallback(typeof(ChatMessageActionDelegate))]
		protected static void ChatMessageAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a chat message room action.
			FIZZChatMessageAction chatMessageAction = FIZZChatMessageActionImpl.Create(json);
			// Send the chat message room action to the event manager.
			FIZZEventManager.OnChatMessageAction(chatMessageAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a kick user action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a kick user room action.
		/// </param>
		[MonoPInvokeCallback(typeof(KickUserActionDelegate))]
		protected static void KickUserAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a kick user room action.
			FIZZKickUserAction kickUserAction = FIZZKickUserActionImpl.Create(json);
			// Send the kick user room action to the event manager.
			FIZZEventManager.OnKickUserAction(kickUserAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a app kicked user action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a app kicked user room action.
		/// </param>
		[MonoPInvokeCallback(typeof(AppKickedUserActionDelegate))]
		protected static void AppKickedUserAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a app kicked user room action.
			FIZZAppKickedUserAction appKickedUserAction = FIZZAppKickedUserActionImpl.Create(json);
			// Send the app kicked user room action to the event manager.
			FIZZEventManager.OnAppKickedUserAction(appKickedUserAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a join room action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a join room room action.
		/// </param>
		[MonoPInvokeCallback(typeof(JoinRoomActionDelegate))]
		protected static void JoinRoomAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a join room room action.
			FIZZJoinRoomAction joinRoomAction = FIZZJoinRoomActionImpl.Create(json);
			// Send the join room room action to the event manager.
			FIZZEventManager.OnJoinRoomAction(joinRoomAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a join room request action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a join room request room action.
		/// </param>
		[MonoPInvokeCallback(typeof(JoinRoomRequestActionDelegate))]
		protected static void JoinRoomRequestAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a join request room action.
			FIZZJoinRequestAction joinRequestAction = FIZZJoinRequestActionImpl.Create(json);
			// Send the join request room action to the event manager.
			FIZZEventManager.OnJoinRoomRequestAction(joinRequestAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a leave room action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a leave room room action.
		/// </param>
		[MonoPInvokeCallback(typeof(LeaveRoomActionDelegate))]
		protected static void LeaveRoomAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a leave room room action.
			FIZZLeaveRoomAction leaveRoomAction = FIZZLeaveRoomActionImpl.Create(json);
			// Send the leave room room action to the event manager.
			FIZZEventManager.OnLeaveRoomAction(leaveRoomAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a app removed user action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a app removed user room action.
		/// </param>
		[MonoPInvokeCallback(typeof(AppRemovedUserActionDelegate))]
		protected static void AppRemovedUserAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a app removed user room action.
			FIZZAppRemovedUserAction appRemovedUserAction = FIZZAppRemovedUserActionImpl.Create(json);
			// Send the app removed user room action to the event manager.
			FIZZEventManager.OnAppRemovedUserAction(appRemovedUserAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a update room name action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a update room name room action.
		/// </param>
		[MonoPInvokeCallback(typeof(UpdateRoomNameActionDelegate))]
		protected static void UpdateRoomNameAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a update room name room action.
			FIZZRoomSettingsAction updateRoomNameAction = FIZZRoomSettingsActionImpl.Create(json);
			// Send the update room name room action to the event manager.
			FIZZEventManager.OnUpdateRoomNameAction(updateRoomNameAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a update room password action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a update room password room action.
		/// </param>
		[MonoPInvokeCallback(typeof(UpdateRoomPasswordActionDelegate))]
		protected static void UpdateRoomPasswordAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a update room password room action.
			FIZZRoomSettingsAction updateRoomPasswordAction = FIZZRoomSettingsActionImpl.Create(json);
			// Send the update room password room action to the event manager.
			FIZZEventManager.OnUpdateRoomPasswordAction(updateRoomPasswordAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a update room settings action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a update room settings room action.
		/// </param>
		[MonoPInvokeCallback(typeof(UpdateRoomSettingsActionDelegate))]
		protected static void UpdateRoomSettingsAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a update room settings room action.
			FIZZRoomSettingsAction updateRoomSettingsAction = FIZZRoomSettingsActionImpl.Create(json);
			// Send the update room settings room action to the event manager.
			FIZZEventManager.OnUpdateRoomSettingsAction(updateRoomSettingsAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a update room limit action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a update room limit room action.
		/// </param>
		[MonoPInvokeCallback(typeof(UpdateRoomLimitActionDelegate))]
		protected static void UpdateRoomLimitAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a update room limit room action.
			FIZZRoomSettingsAction updateRoomLimitAction = FIZZRoomSettingsActionImpl.Create(json);
			// Send the update room limit room action to the event manager.
			FIZZEventManager.OnUpdateRoomLimitAction(updateRoomLimitAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a update room avatar action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a update room avatar room action.
		/// </param>
		[MonoPInvokeCallback(typeof(UpdateRoomAvatarActionDelegate))]
		protected static void UpdateRoomAvatarAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a update room avatar room action.
			FIZZRoomSettingsAction updateRoomAvatarAction = FIZZRoomSettingsActionImpl.Create(json);
			// Send the update room avatar room action to the event manager.
			FIZZEventManager.OnUpdateRoomAvatarAction(updateRoomAvatarAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a update profile action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a update profile room action.
		/// </param>
		[MonoPInvokeCallback(typeof(UpdateProfileActionDelegate))]
		protected static void UpdateProfileAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a update profile room action.
			FIZZUpdateProfileAction updateProfileAction = FIZZUpdateProfileActionImpl.Create(json);
			// Send the update profile room action to the event manager.
			FIZZEventManager.OnUpdateProfileAction(updateProfileAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a room invite action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a room invite room action.
		/// </param>
		[MonoPInvokeCallback(typeof(RoomInviteActionDelegate))]
		protected static void RoomInviteAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a room invite room action.
			FIZZRoomInviteAction roomInviteAction = FIZZRoomInviteActionImpl.Create(json);
			// Send the room invite room action to the event manager.
			FIZZEventManager.OnRoomInviteAction(roomInviteAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a cancel room invite action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a cancel room invite room action.
		/// </param>
		[MonoPInvokeCallback(typeof(CancelRoomInviteActionDelegate))]
		protected static void CancelRoomInviteAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a cancel room invite room action.
			FIZZCancelRoomInviteAction cancelRoomInviteAction = FIZZCancelRoomInviteActionImpl.Create(json);
			// Send the cancel room invite room action to the event manager.
			FIZZEventManager.OnCancelRoomInviteAction(cancelRoomInviteAction);
		}

		/// <summary>
		/// The native side sends all translated messages in one call as a JSON array, so this
		/// handler builds a list rather than a single action. It is invoked the same way as the
		/// other handlers, through a registered function pointer, so it needs MonoPInvokeCallback
		/// to be reachable under AOT.
		/// </summary>
		[MonoPInvokeCallback(typeof(TranslateChatMessageActionsDelegate))]
		protected static void TranslateChatMessageActions(string actions) {
			// The list is created before parsing so that the event manager always receives a
			// non-null list, even when the payload has no actions.
			List<FIZZChatMessageAction> chatMessageActions = new List<FIZZChatMessageAction>();
			// The payload here is parsed as an array, unlike the other handlers, which parse a
			// single object. A payload that is an object instead of an array does not fit this
			// path.
			JSONArray jsonArray = FIZZJSONParser.MakeJSONArray(actions);
			// A null or empty array skips the loop, and an empty list is still dispatched below.
			// Listeners therefore get a call for every native callback, even one with zero
			// translations.
			if (jsonArray != null && jsonArray.Count != 0) {
				// Each element is cast to JSONClass by the foreach, so an element that is not an
				// object fails this cast. The list keeps the order of the array, which is the
				// order sent by the native side.
				foreach (JSONClass json in jsonArray) {
					// Each element goes through the same factory as a single chat message. A
					// translated message therefore has the same shape as one from
					// ChatMessageAction.
					FIZZChatMessageAction chatMessageAction = FIZZChatMessageActionImpl.Create(json);
					chatMessageActions.Add(chatMessageAction);
				}
			}
			// The dispatch happens once per native call, with the whole batch, and not once per
			// message.
			FIZZEventManager.OnTranslateChatMessageActions(chatMessageActions);
		}

		/// <summary>
		/// Callback invoked to translate a string into a user request to join room was rejected by the admin.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a user request to join room was rejected by the admin room action.
		/// </param>
		[MonoPInvokeCallback(typeof(AdminRejectedRequestActionDelegate))]
		protected static void AdminRejectedRequestAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a user request to join room was rejected by the admin room action.
			FIZZAdminRejectedRequestAction adminRejectedRequestAction = FIZZAdminRejectedRequestActionImpl.Create(json);
			// Send the user request to join room was rejected by the admin room action to the event manager.
			FIZZEventManager.OnAdminRejectedRequestAction(adminRejectedRequestAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a user canceled owned request to join room action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a user canceled owned request to join room room action.
		/// </param>
		[MonoPInvokeCallback(typeof(UserCanceledRequestActionDelegate))]
		protected static void UserCanceledRequestAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a user canceled owned request to join room room action.
			FIZZUserCanceledRequestAction userCanceledRequestAction = FIZZUserCanceledRequestActionImpl.Create(json);
			// Send the user canceled owned request to join room room action to the event manager.
			FIZZEventManager.OnUserCanceledRequestAction(userCanceledRequestAction);
		}

		/// <summary>
		/// Callback invoked to translate a string into a user rejected room invitation action.
		/// </summary>
		/// <param name="action">
		/// A JSON string representing a user rejected room invitation room action.
		/// </param>
		[MonoPInvokeCallback(typeof(UserRejectedInviteActionDelegate))]
		protected static void UserRejectedInviteAction(string action) {
			// Parse a JSON string into a JSONClass.
			JSONClass json = FIZZJSONParser.MakeJSONClass(action);
			// Convert the JSONClass into a user rejected room invitation room action.
			FIZZUserRejectedInviteAction userRejectedInviteAction = FIZZUserRejectedInviteActionImpl.Create(json);
			// Send the user rejected room invitation room action to the event manager.
			FIZZEventManager.OnUserRejectedInviteAction(userRejectedInviteAction);
		}

		/// <summary>
		/// These delegate types set the native signature that each callback pointer is marshalled
		/// to. Every one takes a single string, so the native side must pass exactly one string
		/// argument. Changing a signature requires the same change in the native registration
		/// function.
		/// </summary>
		private delegate void RoomHistoryUpdateDelegate(string roomId);

		/// <summary>
		/// This delegate names its parameter room, while the handler uses roomId. Only the type and
		/// order of parameters affect marshalling.
		/// </summary>
		private delegate void RoomHistorySyncedDelegate(string room);

		private delegate void CustomActionDelegate(string action);

		private delegate void ChatMessageActionDelegate(string action);

		private delegate void KickUserActionDelegate(string action);

		private delegate void AppKickedUserActionDelegate(string action);

		private delegate void JoinRoomActionDelegate(string action);

		private delegate void JoinRoomRequestActionDelegate(string action);

		private delegate void LeaveRoomActionDelegate(string action);

		private delegate void AppRemovedUserActionDelegate(string action);

		private delegate void UpdateRoomNameActionDelegate(string action);

		private delegate void UpdateRoomPasswordActionDelegate(string action);

		private delegate void UpdateRoomSettingsActionDelegate(string action);

		private delegate void UpdateRoomLimitActionDelegate(string action);

		private delegate void UpdateRoomAvatarActionDelegate(string action);

		private delegate void UpdateProfileActionDelegate(string action);

		private delegate void RoomInviteActionDelegate(string action);

		private delegate void CancelRoomInviteActionDelegate(string action);

		/// <summary>
		/// The payload for this delegate is a JSON array, not a single object.
		/// </summary>
		private delegate void TranslateChatMessageActionsDelegate(string action);

		private delegate void AdminRejectedRequestActionDelegate(string action);

		private delegate void UserCanceledRequestActionDelegate(string action);

		private delegate void UserRejectedInviteActionDelegate(string action);
	}
}
