using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// The "LeaderSelection" scene: a new player, or one with no leader yet, picks one of the leader
/// heroes (one per faction). The server then gives the starting heroes and a battle deck led by
/// that leader, and the main menu opens with that data fetched.
/// </summary>
public class LeaderSelectionSceneManager : MonoBehaviour
{
	private bool _isPicking;

	public void Start()
	{
		// One button a leader, named after the hero, showing its name and faction.
		foreach (MetaHero metaHero in DBManager.GetAllHeroes().Values)
		{
			if (!metaHero.IsLeader)
			{
				continue;
			}
			int leaderId = metaHero.Id;
			GameObject leaderObject = new GameObject(metaHero.Name);
			leaderObject.transform.SetParent(transform, false);
			leaderObject.AddComponent<Text>().text = metaHero.Name + " (" + metaHero.faction + ")";
			leaderObject.AddComponent<Button>().onClick.AddListener(() => OnLeaderPicked(leaderId));
		}
	}

	public void OnLeaderPicked(int leaderId)
	{
		if (_isPicking)
		{
			return;
		}
		_isPicking = true;
		WebAPIManager.SelectLeader(leaderId, (response) =>
		{
			if (!APIResponseManager.IsValidResponse(response))
			{
				_isPicking = false;
				Debug.LogError(APIResponseManager.ParseErrorResponse(response));
				return;
			}
			UserPreferenceManager.SetIsLeaderSelected();
			new FetchUserData().FetchData((status) =>
			{
				FizzChatManager.InitializeFizz();
				SceneManager.LoadScene("MainMenu");
			}, true);
		});
	}
}
