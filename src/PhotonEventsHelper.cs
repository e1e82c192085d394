using UnityEngine;

/// <summary>
/// Beside M3FriendlyBattleController on the main menu: which kind of Photon match the player is
/// in, and the lobby join of a friendly battle. M3MatchMaker takes Photon's callbacks itself; in a
/// friendly battle they are handed on to the controller's FriendlyBattle methods, and a room
/// entered outside one is the matchmaker's.
/// </summary>
public class PhotonEventsHelper : Photon.PunBehaviour
{
	public enum MatchType
	{
		NONE,
		MatchMaker,
		FriendlyBattle
	}

	public MatchType matchType = MatchType.NONE;

	M3FriendlyBattleController friendlyBattle
	{
		get { return GetComponent<M3FriendlyBattleController>(); }
	}

	bool isFriendlyBattle
	{
		get { return matchType == MatchType.FriendlyBattle; }
	}

	/// <summary>Joins the lobby, connecting first as the matchmaker does when not connected;
	/// OnConnectedToMasterFriendlyBattle then calls this again.</summary>
	public void JoinLobby()
	{
		if (PhotonNetwork.connected && !PhotonNetwork.offlineMode)
		{
			PhotonNetwork.JoinLobby();
		}
		else
		{
			FindObjectOfType<M3MatchMaker>().ConnectToPhotonAndJoinLobby();
		}
	}

	public override void OnConnectedToMaster()
	{
		if (isFriendlyBattle) friendlyBattle.OnConnectedToMasterFriendlyBattle();
	}

	public override void OnJoinedLobby()
	{
		if (isFriendlyBattle) friendlyBattle.OnJoinedLobbyFriendlyBattle();
	}

	public override void OnPhotonRandomJoinFailed(object[] codeAndMsg)
	{
		if (isFriendlyBattle) friendlyBattle.OnPhotonRandomJoinFailedFriendlyBattle(codeAndMsg);
	}

	public void OnPhotonJoinRoomFailed(object[] codeAndMsg)
	{
		if (isFriendlyBattle) friendlyBattle.OnPhotonJoinRoomFailedFriendlyBattle(codeAndMsg);
	}

	public void OnPhotonCreateRoomFailed(object[] codeAndMsg)
	{
		if (isFriendlyBattle) friendlyBattle.OnPhotonCreateRoomFailedFriendlyBattle(codeAndMsg);
	}

	public override void OnCreatedRoom()
	{
		if (isFriendlyBattle) friendlyBattle.OnCreatedRoomFriendlyBattle();
		else matchType = MatchType.MatchMaker;
	}

	public override void OnJoinedRoom()
	{
		if (isFriendlyBattle) friendlyBattle.OnJoinedRoomFriendlyBattle();
		else matchType = MatchType.MatchMaker;
	}

	public void OnLeftRoom()
	{
		if (matchType == MatchType.MatchMaker) matchType = MatchType.NONE;
	}

	public override void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
	{
		if (isFriendlyBattle) friendlyBattle.OnPhotonPlayerConnectedFriendlyBattle(newPlayer);
	}

	public override void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
	{
		if (isFriendlyBattle) friendlyBattle.OnPhotonPlayerDisconnectedFriendlyBattle(otherPlayer);
	}

	public override void OnDisconnectedFromPhoton()
	{
		if (isFriendlyBattle) friendlyBattle.OnDisconnectedFromPhotonFriendlyBattle();
		else matchType = MatchType.NONE;
	}

	public override void OnFailedToConnectToPhoton(DisconnectCause cause)
	{
		if (isFriendlyBattle) friendlyBattle.OnFailedToConnectToPhotonFriendlyBattle(cause);
	}

	public override void OnConnectionFail(DisconnectCause cause)
	{
		if (isFriendlyBattle) friendlyBattle.OnConnectionFailFriendlyBattle(cause);
	}

	public override void OnPhotonInstantiate(PhotonMessageInfo info)
	{
		if (isFriendlyBattle) friendlyBattle.OnPhotonInstantiateFriendlyBattle(info);
	}

	public override void OnCustomAuthenticationFailed(string debugMessage)
	{
		if (isFriendlyBattle) friendlyBattle.OnCustomAuthenticationFailedFriendlyBattle(debugMessage);
	}

	/// <summary>Who this player is to the other player of a friendly battle, read from its Photon
	/// player when it is in the room: the nick, and the leader's id as a numeric string.</summary>
	public void SetPlayerProperties()
	{
		PhotonNetwork.player.SetCustomProperties(new ExitGames.Client.Photon.Hashtable
		{
			{ "PHOTON_PLAYER_NICK_NAME", UserProfile.GetUserProfile().Nick },
			{ "PHOTON_PLAYER_LEADER_ID", M3GameCache.GetDefaultBattleDeck().LeaderMeta.Id.ToString() }
		});
	}
}
