// Stands in for Photon Unity Networking (PUN 1: PhotonNetwork, Photon.PunBehaviour, PhotonPlayer,
// Room, RoomOptions, TypedLobby, AuthenticationValues and ExitGames' Hashtable). There is no Photon
// server: connecting, joining a lobby and creating a room all work, but the room list never holds
// another player's room and nobody ever joins the room this client creates, so a random join fails,
// a join by name fails and a host waits alone. Answers come a frame later, as PUN's callbacks do,
// sent by name to every live MonoBehaviour that has the method. The server clock is the engine
// stand-in's simulated clock.
using System;
using System.Collections.Generic;
using System.Linq;
using EngineStandIn;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ExitGames.Client.Photon
{
	/// <summary>Photon's Hashtable: a missing key reads as null.</summary>
	public partial class Hashtable : Dictionary<object, object>
	{
		public new object this[object key]
		{
			get { object value; return TryGetValue(key, out value) ? value : null; }
			set { base[key] = value; }
		}
	}
}

namespace Photon
{
	public partial class MonoBehaviour : UnityEngine.MonoBehaviour { }

	/// <summary>The callbacks PUN sends by name, as overridable methods.</summary>
	public partial class PunBehaviour : MonoBehaviour
	{
		public virtual void OnConnectedToMaster() { }
		public virtual void OnJoinedLobby() { }
		public virtual void OnPhotonRandomJoinFailed(object[] codeAndMsg) { }
		public virtual void OnCreatedRoom() { }
		public virtual void OnJoinedRoom() { }
		public virtual void OnPhotonPlayerConnected(PhotonPlayer newPlayer) { }
		public virtual void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer) { }
		public virtual void OnDisconnectedFromPhoton() { }
		public virtual void OnFailedToConnectToPhoton(DisconnectCause cause) { }
		public virtual void OnConnectionFail(DisconnectCause cause) { }
		public virtual void OnPhotonInstantiate(PhotonMessageInfo info) { }
		public virtual void OnCustomAuthenticationFailed(string debugMessage) { }
	}
}

/// <summary>Why a connection failed or dropped. The stand-in never fails to connect.</summary>
public enum DisconnectCause { }

public enum LobbyType : byte { Default = 0, SqlLobby = 2 }

public enum MatchmakingMode : byte { FillRoom = 0, SerialMatching = 1 }

public enum CustomAuthenticationType : byte { Custom = 0, None = byte.MaxValue }

public partial struct PhotonMessageInfo { }

public partial class TypedLobby
{
	public string Name;
	public LobbyType Type;

	public TypedLobby(string name, LobbyType type)
	{
		Name = name;
		Type = type;
	}
}

public partial class AuthenticationValues
{
	readonly Dictionary<string, string> parameters = new Dictionary<string, string>();
	public CustomAuthenticationType AuthType { get; set; } = CustomAuthenticationType.None;

	public void AddAuthParameter(string key, string value)
	{
		parameters[key] = value ?? string.Empty;
	}
}

public partial class RoomOptions
{
	public byte MaxPlayers;
	public int PlayerTtl;
	public bool IsVisible = true;
	public bool IsOpen = true;
	public ExitGames.Client.Photon.Hashtable customRoomProperties;
	public string[] customRoomPropertiesForLobby;

	public byte maxPlayers { get { return MaxPlayers; } set { MaxPlayers = value; } }
	public bool isVisible { get { return IsVisible; } set { IsVisible = value; } }
	public bool isOpen { get { return IsOpen; } set { IsOpen = value; } }
}

public partial class Room
{
	public string Name { get; internal set; }
	public bool IsOpen { get; set; }
	public bool IsVisible { get; set; }

	public string name { get { return Name; } }
	public bool open { get { return IsOpen; } set { IsOpen = value; } }
	public bool visible { get { return IsVisible; } set { IsVisible = value; } }
}

public partial class PhotonPlayer
{
	public bool IsMasterClient { get; internal set; }
	public ExitGames.Client.Photon.Hashtable CustomProperties { get; } = new ExitGames.Client.Photon.Hashtable();
	public string UserId { get; internal set; }

	/// <summary>Merges the properties; the other clients would be told, and there are none.</summary>
	public void SetCustomProperties(ExitGames.Client.Photon.Hashtable propertiesToSet)
	{
		foreach (var entry in propertiesToSet) CustomProperties[entry.Key] = entry.Value;
	}
}

/// <summary>The connection's tuning values; held, as there is no connection to tune.</summary>
public partial class NetworkingPeer
{
	public byte QuickResendAttempts { get; set; }
	public int SentCountAllowance { get; set; }
	public int DisconnectTimeout { get; set; }
}

public static partial class PhotonNetwork
{
	public delegate void EventCallback(byte eventCode, object content, int senderId);

	enum State { Disconnected, Connecting, OnMaster, InLobby, Joining, InRoom, Leaving, Disconnecting }

	// NoRandomMatchFound and GameDoesNotExist, the codes PUN reports for these failures.
	const short NoRandomMatchFound = 32760;
	const short GameDoesNotExist = 32758;

	static State state = State.Disconnected;
	// Where a pending join started: a client waiting on a join from the lobby is still inside it.
	static State joinFrom;
	static readonly Queue<Action> answers = new Queue<Action>();

	static PhotonNetwork()
	{
		Player.OnFrame(Answer);
		Player.Resetting += () =>
		{
			state = State.Disconnected;
			offline = false;
			room = null;
			player = new PhotonPlayer();
			answers.Clear();
			OnEventCall = null;
		};
	}

	/// <summary>Raised for events other clients send; nobody else is ever in the room.</summary>
	public static EventCallback OnEventCall;

	public static AuthenticationValues AuthValues { get; set; }
	public static bool autoJoinLobby { get; set; } = true;
	public static bool automaticallySyncScene { get; set; }
	/// <summary>Offline, a room is made at once and nobody else can join; leaving offline mode
	/// disconnects, as PUN does.</summary>
	public static bool offlineMode
	{
		get { return offline; }
		set
		{
			if (offline && !value) EndConnection();
			offline = value;
		}
	}
	static bool offline;
	public static int sendRate { get; set; } = 20;
	public static int QuickResends { get; set; }
	public static string playerName { get; set; } = string.Empty;
	public static NetworkingPeer networkingPeer { get; } = new NetworkingPeer();
	public static PhotonPlayer player { get; private set; } = new PhotonPlayer();
	public static PhotonPlayer[] otherPlayers { get { return new PhotonPlayer[0]; } }
	public static Room room { get; private set; }

	public static bool connected
	{
		get { return offlineMode || (state != State.Disconnected && state != State.Connecting && state != State.Disconnecting); }
	}

	public static bool insideLobby { get { return state == State.InLobby || (state == State.Joining && joinFrom == State.InLobby); } }
	public static bool inRoom { get { return state == State.InRoom; } }

	/// <summary>The server's clock in milliseconds: the simulated real time.</summary>
	public static int ServerTimestamp { get { return (int)(Player.RealTime * 1000f); } }

	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (state != State.Disconnected)
		{
			Debug.LogWarning("ConnectUsingSettings() failed. Can only connect while disconnected. State: " + state);
			return false;
		}
		state = State.Connecting;
		Later(() =>
		{
			if (state != State.Connecting) return;
			ArriveOnMaster();
		});
		return true;
	}

	public static bool JoinLobby() { return JoinLobby(null); }

	public static bool JoinLobby(TypedLobby typedLobby)
	{
		if (state != State.OnMaster && state != State.InLobby)
		{
			Debug.LogError("JoinLobby() failed. Can only join a lobby when connected to the master server. State: " + state);
			return false;
		}
		Later(() =>
		{
			if (state != State.OnMaster && state != State.InLobby) return;
			state = State.InLobby;
			Send("OnJoinedLobby", null);
		});
		return true;
	}

	/// <summary>No room of another player is ever listed, so the join fails.</summary>
	public static bool JoinRandomRoom(ExitGames.Client.Photon.Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers, MatchmakingMode matchingType, TypedLobby typedLobby, string sqlLobbyFilter, string[] expectedUsers)
	{
		if (!ReadyForRoom("JoinRandomRoom")) return false;
		joinFrom = state;
		state = State.Joining;
		Later(() =>
		{
			if (state != State.Joining) return;
			state = joinFrom;
			Send("OnPhotonRandomJoinFailed", new object[] { NoRandomMatchFound, "No match found" });
		});
		return true;
	}

	/// <summary>No room but this client's own ever exists, so a join by name fails.</summary>
	public static bool JoinRoom(string roomName)
	{
		if (!ReadyForRoom("JoinRoom")) return false;
		joinFrom = state;
		state = State.Joining;
		Later(() =>
		{
			if (state != State.Joining) return;
			state = joinFrom;
			Send("OnPhotonJoinRoomFailed", new object[] { GameDoesNotExist, "Game does not exist" });
		});
		return true;
	}

	/// <summary>Creates the room (a new unique name when none is given) and joins it as its master client.</summary>
	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		RoomOptions options = roomOptions ?? new RoomOptions();
		if (offline)
		{
			EnterRoom(roomName, options);
			return true;
		}
		if (!ReadyForRoom("CreateRoom")) return false;
		joinFrom = state;
		state = State.Joining;
		Later(() =>
		{
			if (state != State.Joining) return;
			EnterRoom(roomName, options);
			Send("OnCreatedRoom", null);
			Send("OnJoinedRoom", null);
		});
		return true;
	}

	/// <summary>In the new room (a new unique name when none is given), its master client.</summary>
	static void EnterRoom(string roomName, RoomOptions options)
	{
		state = State.InRoom;
		room = new Room { Name = roomName ?? Guid.NewGuid().ToString(), IsOpen = options.IsOpen, IsVisible = options.IsVisible };
		player.IsMasterClient = true;
	}

	/// <summary>Leaves the room and returns to the master server, as PUN does.</summary>
	public static bool LeaveRoom()
	{
		if (state != State.InRoom)
		{
			Debug.LogWarning("PhotonNetwork.room is null. You don't have to call LeaveRoom() when you're not in one. State: " + state);
			return false;
		}
		state = State.Leaving;
		Later(() =>
		{
			if (state != State.Leaving) return;
			room = null;
			player.IsMasterClient = false;
			Send("OnLeftRoom", null);
			ArriveOnMaster();
		});
		return true;
	}

	public static void Disconnect()
	{
		if (state == State.Disconnected || state == State.Disconnecting)
		{
			Debug.LogWarning("Can't execute Disconnect() while not connected. State: " + state);
			return;
		}
		state = State.Disconnecting;
		Later(() =>
		{
			if (state != State.Disconnecting) return;
			EndConnection();
			Send("OnDisconnectedFromPhoton", null);
		});
	}

	/// <summary>Out of the room and disconnected.</summary>
	static void EndConnection()
	{
		state = State.Disconnected;
		room = null;
		player.IsMasterClient = false;
	}

	public static void LoadLevel(string levelName)
	{
		SceneManager.LoadScene(levelName);
	}

	static bool ReadyForRoom(string operation)
	{
		if (state == State.OnMaster || state == State.InLobby) return true;
		Debug.LogError(operation + " failed. Client is not on the master server or not yet ready. State: " + state);
		return false;
	}

	static void ArriveOnMaster()
	{
		if (autoJoinLobby)
		{
			state = State.InLobby;
			Send("OnJoinedLobby", null);
		}
		else
		{
			state = State.OnMaster;
			Send("OnConnectedToMaster", null);
		}
	}

	static void Later(Action answer) { answers.Enqueue(answer); }

	/// <summary>Runs the answers queued before this frame; those they queue wait for the next one.</summary>
	static void Answer()
	{
		for (int n = answers.Count; n > 0; n--) answers.Dequeue()();
	}

	/// <summary>Sends a callback by name to every live MonoBehaviour that has it, as PUN does.</summary>
	static void Send(string method, object arg)
	{
		foreach (UnityEngine.MonoBehaviour b in Player.Live.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<UnityEngine.MonoBehaviour>()).ToList())
		{
			if (b.destroyed || Player.FindMethod(b.GetType(), method) == null) continue;
			Player.CallMessage(b, method, arg);
		}
	}
}
