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
}
