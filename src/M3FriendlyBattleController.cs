/*
 * Sets up friendly battles between two players. It swaps text commands over FIZZ chat rooms, which
 * are either a private room with one user or the player's guild room, and puts the pair in a
 * hidden two-player Photon room. The challenger picks a chat room and creates a Photon room.
 * OnJoinedRoomFriendlyBattle then posts the CHALLENGE command with the room name, nickname and
 * battle type. The receiver handles that command in OnCustomMessageAction: it sends an ACK, shows
 * an accept/decline popup and, on accept, replies ACCEPT and joins the room. One state field and
 * several static fields hold the pairing. Timers started by name through Invoke reset everything
 * via initialize, and the _messageShown flag lets only one popup show until the next reset.
 */
using System;
using UnityEngine;
using PELRERO;
using PELRERO.Requests;
using PELRERO.Actions;
using PELRERO.Events;
using ObvaTix;
using FizzUI.Core;
/// <summary>
/// A MonoBehaviour that must share its GameObject with a PhotonEventsHelper; the Photon callbacks
/// named ...FriendlyBattle below are public so other code can forward events to them.
/// </summary>
public class M3FriendlyBattleController : MonoBehaviour
{
	/// <summary>
	/// These timeouts in seconds are read from ServerConfigurableValues once, when the component is
	/// created. SMALL is used while no reply has arrived, LONG once an ACK or popup is pending, and
	/// ROOM after the other side accepts.
	/// </summary>
	private float FRIENDLY_BATTLE_OFFLINE_SMALL_WAIT = ServerConfigurableValues.Instance.FriendlyBattleOfflineSmallWait; // seconds
	private float FRIENDLY_BATTLE_OFFLINE_LONG_WAIT = ServerConfigurableValues.Instance.FriendlyBattleOfflineLongWait; // seconds
	private float FRIENDLY_BATTLE_OFFLINE_ROOM_WAIT = ServerConfigurableValues.Instance.FriendlyBattleOfflineRoomWait; // seconds
	/// <summary>
	/// Every controller command starts with this prefix. IsControllerCommand and SendIamBusyMessage
	/// test for it, so chat text without it is never treated as a command.
	/// </summary>
	public const string COMMAND_PREFIX = "……";
	/// <summary>
	/// Readable messages carry this prefix instead of COMMAND_PREFIX, so OnCustomMessageAction
	/// ignores them.
	/// </summary>
	public const string MESSAGE_PREFIX = "≈ç≈,";
	public const string COMMAND_ACK = "……ACK";
	/// <summary>
	/// CHALLENGE is also the start of the OK, DECLINE and BUSY commands, so any
	/// StartsWith(COMMAND_CHALLENGE) test has to come after the tests for those longer commands.
	/// </summary>
	public const string COMMAND_CHALLENGE = "……CHALLENGE";
	public const string COMMAND_CHALLENGE_ACCEPT = "……CHALLENGE OK";
	public const string COMMAND_CHALLENGE_DECLINE = "……CHALLENGE DECLINE";
	public const string COMMAND_CHALLENGE_BUSY = "……CHALLENGE BUSY";
	public const string COMMAND_GUILD_LIST_REFRESH = "……GUILD LIST REFRESH";
	public const string COMMAND_GUILD_REQUEST_REFRESH = "……GUILD REQUEST REFRESH";
	public const string COMMAND_GUILD_ACCEPT = "……GUILD REQUEST ACCEPT";
	/// <summary>
	/// Set by the FIZZ socket and room events and by _initialize. ChallengeUser and ChallengeGuild
	/// refuse to start while it is false.
	/// </summary>
	public bool fizzConnected = false;
	/// <summary>
	/// True when the challenge went to a guild room. It changes the offline popup's text and makes
	/// the joiner post a readable match announcement.
	/// </summary>
	private bool guildChallenge = false;
	/// <summary>
	/// Guards every popup so only one is visible. It is cleared by _initialize and by the
	/// accept/decline popup's buttons.
	/// </summary>
	private bool _messageShown = false;
	/// <summary>
	/// Set once the accept/decline popup is shown. While Ready, an ACCEPT from another sender in
	/// the room then closes that popup.
	/// </summary>
	private bool challengeAcceptDeclineState = false;
	/// <summary>
	/// The net count of replies still expected: each ACK adds one, each DECLINE or BUSY removes
	/// one. Example: three guild members ACK (3), two decline (1) and no popup shows; the third
	/// decline brings it to 0 and the declined popup shows.
	/// </summary>
	private int ackReceivedCount = 0;
	/// <summary>
	/// Only ever increases between resets. It records whether anyone acknowledged (&gt;0) or
	/// whether several did (&gt;1), which picks the popup wording.
	/// </summary>
	private int maxAckReceivedCount = 0;
	/// <summary>
	/// Static, so the static send helpers can use the guild room id. _initialize overwrites it only
	/// when the profile has a guild.
	/// </summary>
	private static string _ownGuildRoomId = null;
	private static string _otherUserFizzId = null;
	/// <summary>
	/// A message waiting for a private chat room to be created. OnRoomCreated sends it and clears
	/// it. Only one is held, so a second pending message replaces the first.
	/// </summary>
	private static string _messageToUser = null;
	private static string _myNickName = null;
	/// <summary>
	/// A Photon room name remembered when joinRoom must first join the lobby.
	/// OnJoinedLobbyFriendlyBattle joins it in the WaitChallengeAccept state.
	/// </summary>
	private static string _photonRoomName = null;
	/// <summary>
	/// Held as an int because it travels as the fourth comma-separated field of the CHALLENGE
	/// command and is range-checked on receipt.
	/// </summary>
	private static int _friendlyBattleType = (int)FriendlyBattleType.NONE;
	private AlertPopup popup = null;
	private FIZZRoom _fizzRoom = null;
	private M3FriendlyBattleState state;
	private PhotonEventsHelper photonEventsHelper = null;

	/// <summary>
	/// Received values are accepted only in the range [NONE, MAX). For example, 3 is Guild and 4 is
	/// rejected.
	/// </summary>
	public enum FriendlyBattleType {
		NONE = 0,
		Facebook = 1,
		GuildPrivate = 2,
		Guild = 3,
		MAX = 4,
	}
	
	/// <summary>
	/// Ready goes to SendChallenge (waiting for a lobby or chat room), then to WaitChallengeAccept
	/// (Photon room created or being joined), then to GoingForBattle. NONE is handled like Ready,
	/// and SendChallenge and MAX fall into the default case of the message switch.
	/// </summary>
	private enum M3FriendlyBattleState
	{
		NONE,
		Ready, 
		SendChallenge, 
		WaitChallengeAccept, 
		GoingForBattle,
		MAX
	}
	
	// Use this for initialization
	private void Start ()
	{
		// Disabling the component here makes Unity call OnDisable, which unsubscribes the FIZZ
		// handlers that OnEnable registered.
		if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.GoForSecondBattle, true))
		{
			enabled = false;
			return;
		}
		
		// _initialize and the challenge methods dereference this helper, so initialize must not
		// run before this line.
		photonEventsHelper = GetComponent<PhotonEventsHelper>(); 
		// When FIZZ is not yet connected, the reset happens later in OnSocketConnected.
		if (FIZZ.IsConnected())
		{
			fizzConnected = true;
			
			initialize();
		}
		_myNickName = UserProfile.GetUserProfile().Nick;
	}
	
	/// <summary>
	/// A t of 0 resets now, a positive t schedules the reset, and a negative t only cancels a
	/// pending scheduled reset. The accept/decline popup passes -1 to cancel the timeout reset it
	/// armed.
	/// </summary>
	public void initialize(float t = 0.0f)
	{
		// Only one scheduled reset exists at a time; each call replaces the previous one.
		CancelInvoke("_initialize");
		if (t == 0.0f)
		{
			_initialize();
		}
		else if (t > 0.0f)
		{
			// The method is invoked by name, so renaming _initialize breaks every delayed reset.
			Invoke("_initialize", t);
		}
		else
		{
			;
		}
		
	}
	
	/// <summary>
	/// Returns the controller to Ready with no peer, no pending room and no battle type. Popups,
	/// timeouts, disconnects and socket reconnects all use it as the common reset.
	/// </summary>
	public void _initialize()
	{
		fizzConnected = true;
		
		// Runs before matchType is cleared below. After that, this check can't tell that a
		// friendly battle was in progress.
		if (photonEventsHelper.matchType == PhotonEventsHelper.MatchType.FriendlyBattle)
		{
			VersusScreen.Instance.EndAnimation();
		}
		
		UserProfile userProfile = UserProfile.GetUserProfile();
		
		if (PhotonNetwork.inRoom)
		{
			// The Photon room is closed before leaving it so no one else can join it.
			PhotonNetwork.room.IsOpen = false;
			PhotonNetwork.LeaveRoom();
		}
		ackReceivedCount = 0;
		maxAckReceivedCount = 0;
		guildChallenge = false;
		challengeAcceptDeclineState = false;
		photonEventsHelper.matchType = PhotonEventsHelper.MatchType.NONE;
		popup = null;
		
		if (userProfile.Guild != null)
		{
			_ownGuildRoomId = userProfile.Guild.FizzRoomId;
		}
		state = M3FriendlyBattleState.Ready;
		_otherUserFizzId = string.Empty;
		_messageToUser = string.Empty;
		_photonRoomName = string.Empty;
		_messageShown = false;
		_myNickName = UserProfile.GetUserProfile().Nick;
		_friendlyBattleType = (int)FriendlyBattleType.NONE;
		M3GameCache.SetFriendlyBattleType(M3FriendlyBattleController.FriendlyBattleType.NONE);
	}
	
	/// <summary>
	/// Sends a challenge to one user through their private chat room. It refuses when FIZZ is
	/// offline, when there is no user id, or when another challenge is active; each refusal shows a
	/// popup.
	/// </summary>
	public void ChallengeUser(string fizzUserId, FriendlyBattleType battleType)
	{
		if (!fizzConnected)
		{
			NotInLobbyPopup();
			return;
		}
		if (string.IsNullOrEmpty(fizzUserId))
		{
			OldUserPopup();
			return;
		}
		if (state != M3FriendlyBattleState.Ready)
		{
			AnotherChallengeInProgressPopup();
			return;
		}
		
		if (battleType == FriendlyBattleType.Facebook)
		{
			AnalyticsUtil.ChallengeGuild(AnalyticsGuildChallengeType.FBFriend);
		}
		else if (battleType == FriendlyBattleType.Guild || battleType == FriendlyBattleType.GuildPrivate)
		{
			AnalyticsUtil.ChallengeGuild(AnalyticsGuildChallengeType.GuildMember);
		}
		
		photonEventsHelper.matchType = PhotonEventsHelper.MatchType.FriendlyBattle;
		M3GameCache.SetFriendlyBattleType(battleType);
		VersusScreen.Instance.StartAnimation();
		
		_otherUserFizzId = fizzUserId;
		_friendlyBattleType = (int)battleType;
		
		guildChallenge = false;
	
		// Outside the lobby it arms the offline timer, joins the lobby and marks SendChallenge.
		// OnJoinedLobbyFriendlyBattle then sets Ready again and calls this method with the stored
		// id.
		if (!PhotonNetwork.insideLobby)
		{
			otherUserOffline(FRIENDLY_BATTLE_OFFLINE_SMALL_WAIT);
			photonEventsHelper.JoinLobby();
			state = M3FriendlyBattleState.SendChallenge;
			return;
		}
	
		if (state == M3FriendlyBattleState.Ready)
		{
			// When no private room exists yet, it requests one. On success the callback sets
			// SendChallenge, and OnRoomCreated, seeing that state, stores the room and calls
			// sendChallengeMessage.
			FIZZRoom privateChatRoom = FIZZ.GetPrivateChatRoom(fizzUserId);
			if (privateChatRoom == null)
			{
				FIZZCreateRoomRequest request = null;
				FIZZ.CreatePrivateChatRoomCreationRequest(fizzUserId, out request);
				FIZZ.ProcessChatRoomCreationRequest(request, delegate(FIZZCreateRoomRequest r, FIZZError error)
				{
			        if (error != null)
			        {
			            Debug.LogError(error.ErrorMessage);
						// A failed creation shows the error popup and leaves state at Ready.
						ErrorPopup(error.ErrorMessage);
						VersusScreen.Instance.EndAnimation();
			        }
					else
					{
		            	state = M3FriendlyBattleState.SendChallenge;
			        }
			 
					return;
			    });
				return;
			}
		
			_fizzRoom = privateChatRoom;
			state = M3FriendlyBattleState.SendChallenge;
			sendChallengeMessage();
		}
	}
	
	/// <summary>
	/// Broadcasts a guild-list refresh to the player's own guild room. SendMessageViaFizz drops it
	/// when no guild room id is known.
	/// </summary>
	public static void SendGuildRefreshEventOverFizzRoom()
	{
		SendMessageViaFizz(COMMAND_GUILD_LIST_REFRESH, _ownGuildRoomId);
	}
	
	public static void SendGuildRefreshEventOverToUser(string userFizzId)
	{
		SendMessageToUser(userFizzId, COMMAND_GUILD_LIST_REFRESH);
	}
	
	/// <summary>
	/// Sends a command to one user. When their private room does not exist yet, the message is
	/// parked in _messageToUser until OnRoomCreated sends it. An empty user id is ignored.
	/// </summary>
	public static void SendMessageToUser(string fizzUserId, string message)
	{
		if (string.IsNullOrEmpty(fizzUserId))
		{
			return;
		}
		FIZZRoom privateChatRoom = FIZZ.GetPrivateChatRoom(fizzUserId);
		if (privateChatRoom == null)
		{
			FIZZCreateRoomRequest request = null;
			FIZZ.CreatePrivateChatRoomCreationRequest(fizzUserId, out request);
			FIZZ.ProcessChatRoomCreationRequest(request, delegate(FIZZCreateRoomRequest r, FIZZError error)
			{
		        if (error != null)
		        {
		            Debug.LogError(error.ErrorMessage);
		        }
				else
				{
		            _messageToUser = message;
		        }
		 
				return;
		    });
			return;
		}
		
		SendMessageViaFizz(message, privateChatRoom.RoomId);
	}

	/// <summary>
	/// Fills the guild room id from the profile if needed, then challenges that room. A player
	/// without a guild ends up at OldUserPopup.
	/// </summary>
	public void ChallengeOwnGuild()
	{
		if (_ownGuildRoomId == null)
		{
			UserProfile userProfile = UserProfile.GetUserProfile();
			if (userProfile.Guild != null)
			{
				_ownGuildRoomId = userProfile.Guild.FizzRoomId;
			}
		}
		ChallengeGuild(_ownGuildRoomId);
	}

	/// <summary>
	/// Works like ChallengeUser but with the guild's existing chat room, so several members may
	/// ACK. guildChallenge is set to true for the offline and declined popup wording.
	/// </summary>
	private void ChallengeGuild(string guildRoomId)
	{
		if (string.IsNullOrEmpty(guildRoomId))
		{
			OldUserPopup();
			return;
		}
		if (!fizzConnected)
		{
			NotInLobbyPopup();
			return;
		}
		if (string.IsNullOrEmpty(guildRoomId))
		{
			GuildRoomNotFoundPopup();
			VersusScreen.Instance.EndAnimation();
			return;
		}
		if (state != M3FriendlyBattleState.Ready)
		{
			AnotherChallengeInProgressPopup();
			return;
		}
		
		photonEventsHelper.matchType = PhotonEventsHelper.MatchType.FriendlyBattle;
		
		_friendlyBattleType = (int)FriendlyBattleType.Guild;
		M3GameCache.SetFriendlyBattleType(M3FriendlyBattleController.FriendlyBattleType.Guild);
		VersusScreen.Instance.StartAnimation();
		
		guildChallenge = true;
	
		// The same lobby detour as ChallengeUser. OnJoinedLobbyFriendlyBattle retries through
		// ChallengeOwnGuild.
		if (!PhotonNetwork.insideLobby)
		{
			otherUserOffline(FRIENDLY_BATTLE_OFFLINE_SMALL_WAIT);
			photonEventsHelper.JoinLobby();
			state = M3FriendlyBattleState.SendChallenge;
			return;
		}
	
		if (state == M3FriendlyBattleState.Ready)
		{
			// Only rooms FIZZ already knows are used; no guild room is created here.
			FIZZRoom guildFizzRoom = FIZZ.GetRoom(guildRoomId);
			if (guildFizzRoom == null)
			{
				GuildRoomNotFoundPopup();
				VersusScreen.Instance.EndAnimation();
				return;
			}
		
			_fizzRoom = guildFizzRoom;
			state = M3FriendlyBattleState.SendChallenge;
			sendChallengeMessage();
		}
	}


	/// <summary>
	/// Arms the short offline timer and creates a hidden, open two-player Photon room whose name
	/// Photon assigns. The CHALLENGE command itself is sent later, from OnJoinedRoomFriendlyBattle,
	/// once the room name is known.
	/// </summary>
	private void sendChallengeMessage()
	{
		otherUserOffline(FRIENDLY_BATTLE_OFFLINE_SMALL_WAIT);
		// PlayerTtl is in milliseconds, so a player who drops can rejoin within 5 seconds.
		RoomOptions options = new RoomOptions() {MaxPlayers = 2, PlayerTtl = 5000, IsVisible = false, IsOpen = true};
		options.MaxPlayers = 2;
		photonEventsHelper.SetPlayerProperties();
		PhotonNetwork.CreateRoom(null, options, null);
		state = M3FriendlyBattleState.WaitChallengeAccept;
	}

	/// <summary>
	/// Handles an incoming challenge. It ACKs at once so the challenger extends its wait, arms the
	/// long timer on this side, then parses the command and shows the accept/decline popup.
	/// </summary>
	private void receiveChallengeMessage(FIZZCustomAction action)
	{
		SendMessageViaFizz(COMMAND_ACK, action.RoomId);
		otherUserOffline(FRIENDLY_BATTLE_OFFLINE_LONG_WAIT);
		_fizzRoom = FIZZ.GetRoom(action.RoomId);
		// The expected layout is COMMAND_CHALLENGE + ",room,nick,type". For example, ",r1,nickA,3"
		// after the command gives roomName r1, nickname nickA and the Guild type. A nickname with
		// a comma shifts the fields, and the check below then resets.
		string[] splits = action.Data.Split(',');
		if (splits.Length < 4)
		{
			initialize();
			return;
		}
		string roomName = splits[1];
		string otherUserNickName = splits[2];
		
		int battleType;
		// A non-numeric or out-of-range type resets the controller without showing any popup.
		if (!int.TryParse(splits[3], out battleType) || battleType < (int)FriendlyBattleType.NONE || battleType >= (int)FriendlyBattleType.MAX)
		{
			initialize();
			return;
		}
		_friendlyBattleType = battleType;
		if (_friendlyBattleType == (int)FriendlyBattleType.Guild)
		{
			guildChallenge = true;
		}
		
		ChallengeAcceptDeclinePopup(roomName, otherUserNickName);
		if (FIZZUISDK.Instance != null)
		{
			FIZZUISDK.Instance.Close();
		}
	}

	/// <summary>
	/// Accepts a challenge: it posts ACCEPT to the chat room, publishes the player properties, then
	/// joins the Photon room. Outside the lobby it stores the name and sets WaitChallengeAccept so
	/// that OnJoinedLobbyFriendlyBattle joins the room after the lobby.
	/// </summary>
	private void joinRoom(string roomName)
	{
		photonEventsHelper.matchType = PhotonEventsHelper.MatchType.FriendlyBattle;
		otherUserOffline(FRIENDLY_BATTLE_OFFLINE_ROOM_WAIT);
		M3GameCache.SetFriendlyBattleType((FriendlyBattleType)_friendlyBattleType);
		VersusScreen.Instance.StartAnimation();
		
		SendMessageViaFizz(COMMAND_CHALLENGE_ACCEPT, _fizzRoom.RoomId);
		photonEventsHelper.SetPlayerProperties();

		if (!PhotonNetwork.insideLobby)
		{
			_photonRoomName = roomName;
			state = M3FriendlyBattleState.WaitChallengeAccept;
			photonEventsHelper.JoinLobby();
		}
		else
		{
			PhotonNetwork.JoinRoom(roomName);
		}
	}

	private void declineChallenge()
	{
		// The nickname after the comma is what ChallengeDeclined reads as splits[1].
		string challengeDeclineCommand = COMMAND_CHALLENGE_DECLINE + "," + _myNickName;
		SendMessageViaFizz(challengeDeclineCommand, _fizzRoom.RoomId);
		initialize();
		VersusScreen.Instance.EndAnimation();
	}
	
	/// <summary>
	/// Replies BUSY only to controller commands. The receiving switch ignores BUSY in Ready and
	/// GoingForBattle and counts it in WaitChallengeAccept, so two busy clients do not keep
	/// answering each other.
	/// </summary>
	public static void SendIamBusyMessage(FIZZCustomAction action)
	{
		if (action.Data.StartsWith(COMMAND_PREFIX))
		{
			SendMessageViaFizz(COMMAND_CHALLENGE_BUSY, action.RoomId);
		}
	}
	
	/// <summary>
	/// Wraps human-readable text with MESSAGE_PREFIX so it is not read as a command.
	/// </summary>
	public static void SendReadableMessageViaFizz(string message, string roomId)
	{
		SendMessageViaFizz(MESSAGE_PREFIX + message, roomId);
	}
	
	/// <summary>
	/// Fire-and-forget send of a custom action. An empty room id drops the message silently, and a
	/// send error only ends the versus animation; the state is reset later by the offline timer.
	/// </summary>
	public static void SendMessageViaFizz(string message, string roomId)
	{
		if (string.IsNullOrEmpty(roomId))
		{
			return;
		}
		FIZZActionRequest ackRequest = null;
		FIZZCustomAction ackModel = null;
        FIZZ.CreateCustomActionSendRequest(message, roomId, out ackRequest, out ackModel);
        FIZZ.ProcessCustomActionSendRequest(ackRequest,delegate(FIZZActionRequest request,FIZZCustomAction model,FIZZError error)
        {
            
            if (error != null)
            {
				VersusScreen.Instance.EndAnimation();
            }
			else
			{
				
			}
            return;
        });
	}

	private void OnRoomActive(FIZZRoom room)
	{
		fizzConnected = true;
	}
	
	private void OnRoomJoined(FIZZRoom room)
	{
		fizzConnected = true;
	}
	
	/// <summary>
	/// A new room either continues a pending challenge (SendChallenge state) or delivers the
	/// message parked by SendMessageToUser.
	/// </summary>
	private void OnRoomCreated(FIZZRoom room)
	{
		fizzConnected = true;
		if (state == M3FriendlyBattleState.SendChallenge)
		{
			_fizzRoom = room;
			sendChallengeMessage();
		}
		else if (!string.IsNullOrEmpty(_messageToUser))
		{
			SendMessageViaFizz(_messageToUser, room.RoomId);
			_messageToUser = string.Empty;
		}
	}
	
	/// <summary>
	/// The central command dispatcher. It ignores non-command text and the player's own actions,
	/// handles guild refresh commands in every state, and otherwise reacts according to the current
	/// state.
	/// </summary>
	private void OnCustomMessageAction(FIZZCustomAction action)
	{
		if (IsControllerCommand(action.Data))
		{
			string message = action.Data;
			Debug.Log("Message: " + message + " state: " + state + " self: " + action.IsSelfAction + " sender: " + action.Nick);
			if (!action.IsSelfAction)
			{
				// Guild refresh and accept commands raise the same event whatever the battle state
				// is.
				if (message.StartsWith(COMMAND_GUILD_LIST_REFRESH) || message.StartsWith(COMMAND_GUILD_REQUEST_REFRESH))
				{
					Events.EventManager.Instance.GuildListRefreshCommandEvent(action.RoomId);
					return;
				}
				else if (message.StartsWith(COMMAND_GUILD_ACCEPT))
				{
					Events.EventManager.Instance.GuildListRefreshCommandEvent(action.RoomId);
					return;
				}
				
				switch(state)
				{
				case M3FriendlyBattleState.NONE:
				case M3FriendlyBattleState.Ready:
					// Tested before COMMAND_CHALLENGE because COMMAND_CHALLENGE_ACCEPT starts with
					// it. The same applies to DECLINE and BUSY below.
					if (message.StartsWith(COMMAND_CHALLENGE_ACCEPT))
					{
						if (challengeAcceptDeclineState)
						{
							if (popup != null)
							{
								popup.OnCloseButtonPressed();
							}
						}
					}
					else if (message.StartsWith(COMMAND_CHALLENGE_DECLINE) || message.StartsWith(COMMAND_CHALLENGE_BUSY))
					{
						break;
					}
					else if (message.StartsWith(COMMAND_CHALLENGE))
					{
						// A player already in matchmaking answers challenges with BUSY instead of
						// showing the popup.
						if (photonEventsHelper.matchType == PhotonEventsHelper.MatchType.MatchMaker)
						{
							SendIamBusyMessage(action);
							break;
						}
						receiveChallengeMessage(action);
					}
					else if (message.StartsWith(COMMAND_ACK))
					{
						break;
					}
					else
					{
						SendIamBusyMessage(action);
					}
					break;
				// The challenger is waiting for replies. ACCEPT rearms the timer with the room
				// wait and moves to GoingForBattle; the opponent's Photon join then arrives
				// through OnPhotonPlayerConnectedFriendlyBattle.
				case M3FriendlyBattleState.WaitChallengeAccept:
					if (message.StartsWith(COMMAND_CHALLENGE_ACCEPT))
					{
						otherUserOffline(FRIENDLY_BATTLE_OFFLINE_ROOM_WAIT);
						state = M3FriendlyBattleState.GoingForBattle;
					}
					else if (message.StartsWith(COMMAND_CHALLENGE_DECLINE))
					{
						// Declines and busy replies count against the ACKs, so in a guild room the
						// popup waits until every acknowledging member has refused.
						ackReceivedCount--;
						if (ackReceivedCount <= 0)
						{
							ChallengeDeclined(message);
						}
					}
					else if (message.StartsWith(COMMAND_ACK))
					{
						ackReceivedCount++;
						maxAckReceivedCount++;
						otherUserOffline(FRIENDLY_BATTLE_OFFLINE_LONG_WAIT);
					}
					else if (message.StartsWith(COMMAND_CHALLENGE_BUSY))
					{
						ackReceivedCount--;
						if (ackReceivedCount <= 0)
						{
							UserBusyPopup();
						}
					}
					else
					{
						SendIamBusyMessage(action);
					}
					break;
				// Late replies from other guild members are ignored, and new challenges are
				// answered with BUSY.
				case M3FriendlyBattleState.GoingForBattle:
					if (message.StartsWith(COMMAND_CHALLENGE_ACCEPT) || message.StartsWith(COMMAND_CHALLENGE_DECLINE) || message.StartsWith(COMMAND_CHALLENGE_BUSY))
					{
						break;
					}
					else if (message.StartsWith(COMMAND_CHALLENGE))
					{
						SendIamBusyMessage(action);
					}
					else
					{
						
					}
					break;
				// Reached in SendChallenge and MAX. BUSY shows the busy popup, and any other
				// command gets a BUSY reply.
				default:
					if (message.StartsWith(COMMAND_CHALLENGE_BUSY))
					{
						UserBusyPopup();
					}
					else if (message.StartsWith(COMMAND_PREFIX))
					{
						SendIamBusyMessage(action);
					}
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// One shared watchdog. Each call replaces the pending one, so a later, longer wait overrides
	/// an earlier one. For example, the SMALL wait set by sendChallengeMessage is replaced by LONG
	/// when an ACK arrives. A negative t just cancels it.
	/// </summary>
	private void otherUserOffline(float t = 0.0f)
	{
		CancelInvoke("_otherUserOffline");
		if (t > 0.0f)
		{
			Invoke("_otherUserOffline", t);
		}
		else if (t == 0.0f)
		{
			_otherUserOffline();
		}
	}
	
	/// <summary>
	/// When the watchdog fires during WaitChallengeAccept, the offline popup shows first. Any state
	/// other than Ready is then reset.
	/// </summary>
	private void _otherUserOffline()
	{
		if (state == M3FriendlyBattleState.WaitChallengeAccept)
		{
			UserOfflinePopup();
		}
		if (state != M3FriendlyBattleState.Ready)
		{
			initialize();
		}
		VersusScreen.Instance.EndAnimation();
	}
	
    public static bool IsControllerCommand(string message)
    {
        return (message.StartsWith(COMMAND_PREFIX));
    }
	
	/// <summary>
	/// Each popup below follows the same pattern: return if a popup is already showing, end the
	/// versus animation, then show an alert whose buttons reset after 0.1 s and destroy it.
	/// </summary>
	private void GuildRoomNotFoundPopup()
	{
        if (_messageShown)
        {
            return;
        }
        _messageShown = true;
		
		VersusScreen.Instance.EndAnimation();
		
		string title = LocalizationManager.Instance.GetString("cannotFindGuild");
        string buttonText = LocalizationManager.Instance.GetString("ok");
        string message = LocalizationManager.Instance.GetString("unableToFindGuild");

        AlertPopup popup = null;
        popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), title, message, buttonText,
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        },
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        }, false);
        popup.Show();
	}
	
	private void NotInLobbyPopup()
	{
        if (_messageShown)
        {
            return;
        }
        _messageShown = true;
		
		VersusScreen.Instance.EndAnimation();
		
		string title = LocalizationManager.Instance.GetString("connectionInProgress");
        string buttonText = LocalizationManager.Instance.GetString("ok");
        string message = LocalizationManager.Instance.GetString("notConnected");

        AlertPopup popup = null;
        popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), title, message, buttonText,
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        },
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        }, false);
        popup.Show();
	}

	private void AnotherChallengeInProgressPopup()
	{
        if (_messageShown)
        {
            return;
        }
        _messageShown = true;
		
		VersusScreen.Instance.EndAnimation();
		
		string title = LocalizationManager.Instance.GetString("anotherChallengeInProgress");
        string buttonText = LocalizationManager.Instance.GetString("ok");
        string message = LocalizationManager.Instance.GetString("error");

        AlertPopup popup = null;
        popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), title, message, buttonText,
                                        delegate
                                        {
                                            popup.HideAndDestroy();
                                        },
                                        delegate
                                        {
                                            popup.HideAndDestroy();
                                        }, false);
        popup.Show();
	}
	
	private void OldUserPopup()
	{
        if (_messageShown)
        {
            return;
        }
        _messageShown = true;
		
		VersusScreen.Instance.EndAnimation();
		
		string title = LocalizationManager.Instance.GetString("userNotAvailable");
		string message = LocalizationManager.Instance.GetString("userIsNotUsingLatestVersion");
        string buttonText = LocalizationManager.Instance.GetString("ok");

        AlertPopup popup = null;
        popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), title, message, buttonText,
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        },
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        }, false);
        popup.Show();
	}
	
	private void ErrorPopup(string message)
	{
        if (_messageShown)
        {
            return;
        }
        _messageShown = true;
		
		VersusScreen.Instance.EndAnimation();
		
        AlertPopup popup = null;
        popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), "Error", message, "OK",
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        },
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        }, false);
        popup.Show();
	}
	
	private void UserBusyPopup()
	{
        if (_messageShown)
        {
            return;
        }
        _messageShown = true;
		
		VersusScreen.Instance.EndAnimation();
		
        AlertPopup popup = null;
        popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), "User Busy", "This user is currently in another battle.", "OK",
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        },
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        }, false);
        popup.Show();
	}
	
	private void UserOfflinePopup()
	{
        if (_messageShown)
        {
            return;
        }
        _messageShown = true;
		
		VersusScreen.Instance.EndAnimation();
		
		string title = LocalizationManager.Instance.GetString("usersOffline");
		string subTitle = LocalizationManager.Instance.GetString("userOffline");
		string guildMessage = LocalizationManager.Instance.GetString("allUsersOffline");
		string message = LocalizationManager.Instance.GetString("thisUserOffline");
		// After at least one ACK, the offline wording becomes "not accepted", since someone saw
		// the challenge. guildChallenge then chooses between the guild and single-user texts.
		if (maxAckReceivedCount > 0)
		{
			title = LocalizationManager.Instance.GetString("challengeDeclined");
			subTitle = LocalizationManager.Instance.GetString("challengeDeclined");
			guildMessage = LocalizationManager.Instance.GetString("memberChallengeNotAccepted");
			message = LocalizationManager.Instance.GetString("userChallengeNotAccepted");
		}

        AlertPopup popup = null;
        popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), 
		                                 guildChallenge ? title : subTitle, 
		                                 guildChallenge ? guildMessage : message, 
		                                 "OK",
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        },
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        }, false);
        popup.Show();
	}
	
	/// <summary>
	/// Shows the incoming challenge with accept and decline buttons. The popup hides itself after
	/// the long wait, and a reset is scheduled for the same moment, so an unanswered challenge
	/// cleans up on both sides.
	/// </summary>
	private void ChallengeAcceptDeclinePopup(string roomName, string otherUserNickName)
	{
        if (_messageShown)
        {
            return;
        }
        _messageShown = true;
		
		VersusScreen.Instance.EndAnimation();
		
		string title = LocalizationManager.Instance.GetString("challenge");
		string acceptText = LocalizationManager.Instance.GetString("accept");
		string declineText = LocalizationManager.Instance.GetString("decline");
		string message = string.Format(LocalizationManager.Instance.GetString("userChallenged"), otherUserNickName);
		
		challengeAcceptDeclineState = true;
		popup = null;
		
        AlertPopup newPopup = null;
        newPopup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), title, message, acceptText, declineText,
                                        delegate
                                        {
											// Accept cancels both the popup's timed hide and the
											// scheduled reset, leaving state at Ready, then joins
											// the challenger's room.
											_messageShown = false;
											newPopup.CancelInvoke();
											initialize(-1.0f);
											joinRoom(roomName);
                                            newPopup.HideAndDestroy();
                                        },
                                        delegate
                                        {	
											_messageShown = false;
											newPopup.CancelInvoke();
											// Decline cancels the scheduled reset too.
											// declineChallenge then sends DECLINE and resets right
											// away.
											initialize(-1.0f);
											declineChallenge();
                                            newPopup.HideAndDestroy();
                                        },
                                        delegate
                                        {
											_messageShown = false;
											newPopup.CancelInvoke();
											// The close callback resets at once and does not
											// notify the challenger, who relies on its own
											// watchdog.
											initialize(0.0f);
                                            newPopup.HideAndDestroy();
                                        }, true);
        newPopup.Show();
		newPopup.Invoke("HideAndDestroy", FRIENDLY_BATTLE_OFFLINE_LONG_WAIT);
		// Stored so that an ACCEPT from another guild member, seen while Ready, can close this
		// popup.
		popup = newPopup;
		// Scheduled after the popup is shown. The accept and decline callbacks cancel it with
		// initialize(-1).
		initialize(FRIENDLY_BATTLE_OFFLINE_LONG_WAIT);
	}
	
	private void ChallengeDeclinedPopup(string otherUserNickName)
	{
        if (_messageShown)
        {
            return;
        }
        _messageShown = true;
		
		VersusScreen.Instance.EndAnimation();
		
		string title = LocalizationManager.Instance.GetString("challengeDeclined");
		string buttonText = LocalizationManager.Instance.GetString("ok");
		string message;
		// With more than one ACK recorded, the declined message speaks of all members; otherwise
		// it names the single decliner.
		if (maxAckReceivedCount > 1)
		{
			message = LocalizationManager.Instance.GetString("allMembersDecline");
		}
		else
		{
			message = string.Format(LocalizationManager.Instance.GetString("userDeclinedChallenge"), otherUserNickName);
		}
		
        AlertPopup popup = null;
        popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), title, message, buttonText,
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        },
                                        delegate
                                        {	
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        }, false);
        popup.Show();
	}
	
	private void CannotHostPopup(string message)
	{
		// Unlike the other popups, this ends the animation before the _messageShown check, so the
		// animation stops even when a popup is already showing.
		VersusScreen.Instance.EndAnimation();
        if (_messageShown)
        {
            return;
        }
        _messageShown = true;
		
		string title = LocalizationManager.Instance.GetString("cannotHost");
		string cannotHostMessage = string.Format(LocalizationManager.Instance.GetString("cannotHostBattleMessage"), message);
		string buttonText = LocalizationManager.Instance.GetString("ok");

        AlertPopup popup = null;
        popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), title, cannotHostMessage, buttonText,
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        },
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        }, false);
        popup.Show();
	}
	
	private void CannotJoinPopup(string message)
	{
        if (_messageShown)
        {
            return;
        }
        _messageShown = true;
		
		VersusScreen.Instance.EndAnimation();
		
		string title = LocalizationManager.Instance.GetString("cannotJoin");
		string cannotJoinMessage = string.Empty;
		// The "already accepted" text is formatted only when the player is not in a Photon room.
		if (PhotonNetwork.room == null)
		{
			cannotJoinMessage = string.Format(LocalizationManager.Instance.GetString("battleAlreadyAccepted"), message);
		}
		string buttonText = LocalizationManager.Instance.GetString("ok");

		AlertPopup popup = null;
        popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), title, cannotJoinMessage, buttonText,
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        },
                                        delegate
                                        {
                                            initialize(0.1f);
                                            popup.HideAndDestroy();
                                        }, false);
        popup.Show();
	}

	/// <summary>
	/// Expects the DECLINE command followed by ",nickname", as built by declineChallenge. A command
	/// without the nickname resets without a popup.
	/// </summary>
	private void ChallengeDeclined(string command)
	{
		VersusScreen.Instance.EndAnimation();
		
		string[] splits = command.Split(',');
		if (splits.Length < 2)
		{
			initialize();
			return;
		}
		string otherUserNickName = splits[1];
		ChallengeDeclinedPopup(otherUserNickName);
	}

	/// <summary>
	/// The master client created the room, so it is the challenger: it now knows the room name and
	/// posts CHALLENGE with the name, nickname and numeric battle type. The joiner closes the room,
	/// reads the opponent's custom properties and, for guild battles, posts a readable
	/// announcement.
	/// </summary>
	public void OnJoinedRoomFriendlyBattle()
	{
		if (PhotonNetwork.player.IsMasterClient)
		{
			string roomName = PhotonNetwork.room.Name;
			otherUserOffline(FRIENDLY_BATTLE_OFFLINE_SMALL_WAIT);
			string msg = COMMAND_CHALLENGE + "," + roomName + "," + _myNickName + "," + _friendlyBattleType;
			SendMessageViaFizz(msg, _fizzRoom.RoomId);
		}
		else
		{
			otherUserOffline(FRIENDLY_BATTLE_OFFLINE_LONG_WAIT);
			PhotonNetwork.room.IsOpen = false;
			// Assumes exactly one other player. int.Parse below throws if the leader id property
			// is not numeric.
			var otherUserNickName = (string)PhotonNetwork.otherPlayers[0].CustomProperties["PHOTON_PLAYER_NICK_NAME"];
			VersusScreen.Instance.SetOpponentName(otherUserNickName);
			VersusScreen.Instance.SetOpponentLeaderId(int.Parse((string)PhotonNetwork.otherPlayers[0].CustomProperties["PHOTON_PLAYER_LEADER_ID"]));

			if (guildChallenge)
			{
				string userAvsUserB = string.Format(LocalizationManager.Instance.GetString("guildUserAvsUserB"), _myNickName, otherUserNickName);
				SendReadableMessageViaFizz(userAvsUserB, _fizzRoom.RoomId);
			}
		}
	}
	
	/// <summary>
	/// The challenger sees the opponent arrive. It rearms the watchdog with the long wait and fills
	/// in the versus screen from the joiner's properties.
	/// </summary>
	public void OnPhotonPlayerConnectedFriendlyBattle(PhotonPlayer newPlayer)
	{
		otherUserOffline(FRIENDLY_BATTLE_OFFLINE_LONG_WAIT);
		PhotonNetwork.room.IsOpen = true;
		PhotonNetwork.room.IsVisible = false;
		VersusScreen.Instance.SetOpponentName((string)newPlayer.CustomProperties["PHOTON_PLAYER_NICK_NAME"]);
		VersusScreen.Instance.SetOpponentLeaderId(int.Parse((string)newPlayer.CustomProperties["PHOTON_PLAYER_LEADER_ID"]));
	}

	public void OnConnectedToMasterFriendlyBattle()
	{
		photonEventsHelper.JoinLobby();
	}
	
	/// <summary>
	/// Sets the Photon resend and timeout settings (the disconnect timeout is in milliseconds),
	/// then resumes the step that needed the lobby: joining a stored room, or retrying the
	/// challenge.
	/// </summary>
	public void OnJoinedLobbyFriendlyBattle()
	{
		PhotonNetwork.QuickResends = 4;
		PhotonNetwork.networkingPeer.QuickResendAttempts = 4;
		PhotonNetwork.networkingPeer.SentCountAllowance = 8;
		PhotonNetwork.networkingPeer.DisconnectTimeout = 15000;
		if (state == M3FriendlyBattleState.WaitChallengeAccept)
		{
			PhotonNetwork.JoinRoom(_photonRoomName);
		}
		else if (state == M3FriendlyBattleState.SendChallenge)
		{
			if (guildChallenge)
			{
				// State is put back to Ready first; otherwise the "another challenge in progress"
				// guard would reject the retry.
				state = M3FriendlyBattleState.Ready;
				ChallengeOwnGuild();
				_otherUserFizzId = string.Empty;
			}
			else
			{
				state = M3FriendlyBattleState.Ready;
				ChallengeUser(_otherUserFizzId, ((FriendlyBattleType)_friendlyBattleType));
				_otherUserFizzId = string.Empty;
			}
		}
	}
	
	public void OnPhotonRandomJoinFailedFriendlyBattle(object[] codeAndMsg)
	{
		CannotJoinPopup(codeAndMsg[0] + " : " + codeAndMsg[1]);
		VersusScreen.Instance.EndAnimation();
	}

	public void OnCreatedRoomFriendlyBattle()
	{
	}
	
	public virtual void OnPhotonJoinRoomFailedFriendlyBattle(object[] codeAndMsg)
	{
		CannotJoinPopup(codeAndMsg[0] + " : " + codeAndMsg[1]);
		VersusScreen.Instance.EndAnimation();
	}
	
	public virtual void OnPhotonCreateRoomFailedFriendlyBattle(object[] codeAndMsg)
	{
		CannotHostPopup(codeAndMsg[0] + " : " + codeAndMsg[1]);
		VersusScreen.Instance.EndAnimation();
	}
		
	public void OnDisconnectedFromPhotonFriendlyBattle()
	{
		VersusScreen.Instance.EndAnimation();
	}

	public void OnFailedToConnectToPhotonFriendlyBattle(DisconnectCause cause)
	{
		VersusScreen.Instance.EndAnimation();
	}
	
	public void OnConnectionFailFriendlyBattle(DisconnectCause cause)
	{
		VersusScreen.Instance.EndAnimation();
	}

	/// <summary>
	/// The opponent left, so any loading view is hidden and the controller is reset.
	/// </summary>
	public void OnPhotonPlayerDisconnectedFriendlyBattle(PhotonPlayer otherPlayer)
	{
		LoadingView loading = FindObjectOfType<LoadingView>();
		if (loading)
		{
			loading.HideLoading();
		}
		VersusScreen.Instance.EndAnimation();
		initialize();
	}

	public void OnPhotonInstantiateFriendlyBattle(PhotonMessageInfo info)
	{
	}

	public void OnCustomAuthenticationFailedFriendlyBattle(string debugMessage = "No Debug Message")
	{
		VersusScreen.Instance.EndAnimation();
	}

	/// <summary>
	/// Each subscription here needs the matching removal in OnDisable. Without it, a disabled or
	/// destroyed controller would keep receiving FIZZ events.
	/// </summary>
	public void OnEnable()
	{
		FIZZEvents.OnRoomActive += OnRoomActive;
		FIZZEvents.OnRoomJoined += OnRoomJoined;
		FIZZEvents.OnRoomCreated += OnRoomCreated;
		FIZZEvents.OnCustomAction += OnCustomMessageAction;
		FIZZEvents.OnSocketConnected += OnSocketConnected;
		FIZZEvents.OnSocketDisconnected += OnSocketDisconnected;
	}

	public void OnDisable()
	{
		FIZZEvents.OnRoomActive -= OnRoomActive;
		FIZZEvents.OnRoomJoined -= OnRoomJoined;
		FIZZEvents.OnRoomCreated -= OnRoomCreated;
		FIZZEvents.OnCustomAction -= OnCustomMessageAction;
		FIZZEvents.OnSocketConnected -= OnSocketConnected;
		FIZZEvents.OnSocketDisconnected -= OnSocketDisconnected;
	}
	
	/// <summary>
	/// A (re)connected socket makes challenges possible again and clears any half-finished
	/// challenge.
	/// </summary>
	private void OnSocketConnected()
	{
		fizzConnected = true;
		
		initialize();
	}
	
	/// <summary>
	/// Only blocks new challenges; a challenge already in progress ends through its watchdog.
	/// </summary>
	private void OnSocketDisconnected()
	{
		fizzConnected = false;
	}

}
