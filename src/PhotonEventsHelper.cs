using System;
using UnityEngine;

/// <summary>
/// Beside M3FriendlyBattleController on the main menu: which kind of Photon match the player is
/// in, and the lobby join of a friendly battle.
/// </summary>
public class PhotonEventsHelper : MonoBehaviour
{
	public enum MatchType
	{
		NONE,
		MatchMaker,
		FriendlyBattle
	}

	public MatchType matchType = MatchType.NONE;

	public void JoinLobby()
	{
		throw new NotImplementedException("issue L");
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
