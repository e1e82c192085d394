/*
 * Holds the SDK's notification points as static Action fields that callers subscribe to. They are
 * grouped by connection and server status, login and registration, rooms and their histories, room
 * actions from clients, moderators and the app, profiles, search results and relationships. Each
 * field starts as an empty lambda with the matching parameters, so invoking it with no subscriber
 * runs a no-op instead of hitting a null delegate. Because the fields are public and static,
 * handlers are shared across the whole app and any code can add, remove or replace them.
 */
using UnityEngine;
using System;
using PELRERO;
using System.Collections.Generic;
using PELRERO.Actions;
using PELRERO.Requests;

namespace PELRERO.Events
{
/// <summary>
/// Sealed and holding only static members, so it works as one global registry; instances would
/// carry no state.
/// </summary>
public sealed class FIZZEvents 
{
    /// <summary>
    /// Subscribe with += so earlier handlers stay in the chain; assigning with = replaces every
    /// handler including the no-op default, and assigning null would make a later direct invocation
    /// throw.
    /// </summary>
    public static Action OnSocketConnected = () => { };
    public static Action OnSocketDisconnected = () => { };

    /// <summary>
    /// All three server events share the FIZZServerStatus argument type, so a handler with that one
    /// signature can be attached to any of them.
    /// </summary>
    public static Action<FIZZServerStatus> OnServerActive = (FIZZServerStatus a) => { };
    public static Action<FIZZServerStatus> OnServerSuspensionImminent = (FIZZServerStatus a) => { };
    public static Action<FIZZServerStatus> OnServerSuspended = (FIZZServerStatus a) => { };

    /// <summary>
    /// Success events carry a string argument while cancel events take none, so a handler written
    /// for a success field cannot be added to its cancel field.
    /// </summary>
    public static Action<string> OnRegisterSuccess = (string a) => { };
    public static Action OnRegisterCancel = () => { };
    public static Action<string> OnLoginSuccess = (string a) => { };
    public static Action OnLoginCancel = () => { };
    /// <summary>
    /// The iOS room listener builds FIZZRoom values of this kind from native JSON strings and hands
    /// them to FIZZEventManager.
    /// </summary>
    public static Action<FIZZRoom> OnRoomJoined = (FIZZRoom a) => { };
    public static Action<FIZZRoom> OnRoomCreated = (FIZZRoom a) => { };
    public static Action<FIZZRoom> OnMemberListAvailable = (FIZZRoom a) =>{};
    public static Action<FIZZRoom> OnRoomActive = (FIZZRoom a) =>{};
    public static Action<FIZZRoom> OnRoomInviteReceived = (FIZZRoom a) => { };
    public static Action<FIZZRoom> OnRoomDeleted = (FIZZRoom a) =>{ };
	/// <summary>
	/// Receives the whole list at once; the iOS room listener passes an empty list, not null, when
	/// the native side sends no entries.
	/// </summary>
	public static Action<List<FIZZPendingJoinRoomRequestInfo>> OnPendingJoinRoomRequestsUpdated = (List<FIZZPendingJoinRoomRequestInfo> a) => { };
	public static Action<FIZZRoom> OnJoinRequestUpdated = (FIZZRoom a) => { };

    public static Action<string, FIZZRoom> OnRoomHistoryUpdate = (string a, FIZZRoom b) => { };
    public static Action<string, FIZZRoom> OnRoomHistorySynced = (string a, FIZZRoom b) => { };
    
    //Room Actions
    //Client Action
    public static Action<FIZZCustomAction> OnCustomAction = (FIZZCustomAction a) => { };
    public static Action<FIZZChatMessageAction> OnChatMessageAction = (FIZZChatMessageAction a) => { };  

    //Moderator Action
    public static Action<FIZZKickUserAction, FIZZRoom> OnKickUserAction = (FIZZKickUserAction a, FIZZRoom b) => { };    

    //App Action
    public static Action<FIZZAppKickedUserAction, FIZZRoom> OnAppKickedUserAction = (FIZZAppKickedUserAction a, FIZZRoom b) => {  };
	public static Action<FIZZJoinRoomAction, FIZZRoom> OnJoinRoomAction = (FIZZJoinRoomAction a, FIZZRoom b) => { };
	public static Action<FIZZJoinRequestAction, FIZZRoom> OnJoinRoomRequestAction = (FIZZJoinRequestAction a, FIZZRoom b) => {  };
	public static Action<FIZZLeaveRoomAction, FIZZRoom> OnLeaveRoomAction = (FIZZLeaveRoomAction a, FIZZRoom b) => {  };
    public static Action<FIZZAppRemovedUserAction, FIZZRoom> OnAppRemovedUserAction = (FIZZAppRemovedUserAction a, FIZZRoom b) => {  };
    /// <summary>
    /// These five room-setting events share the FIZZRoomSettingsAction parameter type, so the field
    /// a handler is attached to, not the argument type, separates a name change from a password,
    /// settings, limit or avatar change.
    /// </summary>
    public static Action<FIZZRoomSettingsAction, FIZZRoom> OnUpdateRoomNameAction = (FIZZRoomSettingsAction a, FIZZRoom b) => { };
    public static Action<FIZZRoomSettingsAction, FIZZRoom> OnUpdateRoomPasswordAction = (FIZZRoomSettingsAction a, FIZZRoom b) => { };
    public static Action<FIZZRoomSettingsAction, FIZZRoom> OnUpdateRoomSettingsAction = (FIZZRoomSettingsAction a, FIZZRoom b) => { };
    public static Action<FIZZRoomSettingsAction, FIZZRoom> OnUpdateRoomLimitAction = (FIZZRoomSettingsAction a, FIZZRoom b) => { };
    public static Action<FIZZRoomSettingsAction, FIZZRoom> OnUpdateRoomAvatarAction = (FIZZRoomSettingsAction a, FIZZRoom b) => { };
    public static Action<FIZZUpdateProfileAction> OnUpdateProfileAction = ( FIZZUpdateProfileAction a) => { };
    public static Action<FIZZRoomInviteAction, FIZZRoom> OnRoomInviteAction = (FIZZRoomInviteAction a, FIZZRoom b) => { };
    public static Action<FIZZCancelRoomInviteAction, FIZZRoom> OnCancelRoomInviteAction = (FIZZCancelRoomInviteAction a, FIZZRoom b) => { };
    /// <summary>
    /// Unlike most action events, this one carries a list of chat message actions and no room.
    /// </summary>
    public static Action<List<FIZZChatMessageAction>> OnTranslateChatMessageActions = (List<FIZZChatMessageAction> a) => { };

    public static Action<FIZZAdminRejectedRequestAction, FIZZRoom> OnAdminRejectedRequestAction = (FIZZAdminRejectedRequestAction a, FIZZRoom b ) => { };    
    public static Action<FIZZUserCanceledRequestAction, FIZZRoom> OnUserCanceledRequestAction = (FIZZUserCanceledRequestAction a, FIZZRoom b) => { };
	public static Action<FIZZUserRejectedInviteAction, FIZZRoom> OnUserRejectedInviteAction = (FIZZUserRejectedInviteAction a, FIZZRoom b) => { };

    //For Developer
    public static Action<FIZZUserProfile> OnUpdateProfile = (FIZZUserProfile a) => { };
    public static Action<List<FIZZUserProfile>> OnProfilesFetched = (List<FIZZUserProfile> a) => { };
    public static Action<string> OnProfileNickUpdate = (string a) => {  };
    public static Action<string> OnProfileMoodUpdate = (string a) => {  };
    public static Action<FIZZAvatarInfo> OnProfileAvatarUpdate = (FIZZAvatarInfo a) => {  };

	/// <summary>
	/// Each search result is paired with a FIZZSearchRequest, result first and request second, the
	/// same order the iOS search listener uses.
	/// </summary>
	public static Action<FIZZUserSearchResult,FIZZSearchRequest> OnSearchUserResult = (FIZZUserSearchResult a, FIZZSearchRequest b) => {  };
	public static Action<FIZZRoomSearchResult,FIZZSearchRequest> OnSearchRoomResult = (FIZZRoomSearchResult a, FIZZSearchRequest b) => {  };

	/// <summary>
	/// Availability carries no argument, while changes arrive as a list of
	/// FIZZRelationshipListChange values.
	/// </summary>
	public static Action OnRelationshipsAvailable = () => { };
	public static Action<List<FIZZRelationshipListChange>> OnRelationshipsChanged = (List<FIZZRelationshipListChange> a) => { };
}
}
