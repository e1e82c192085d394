using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Requests that must reach the server even if the game stops first (in-app purchase rewards).
/// They are kept in PlayerPrefs from AddRequest until RemoveRequest, and sent again at the next
/// start by ExecuteAllPendingRequests.
/// </summary>
public class OfflineRequestManager
{
	private const string KEY_PENDING_REQUESTS = "PENDING_OFFLINE_REQUESTS";

	private static OfflineRequestManager _instance;

	public static OfflineRequestManager Instance
	{
		get
		{
			if (_instance == null)
				_instance = new OfflineRequestManager();
			return _instance;
		}
	}

	public void AddRequest(JSONRequestObject request)
	{
		List<Dictionary<string, object>> pending = loadPendingRequests();
		pending.Add(request.ToDictionary());
		savePendingRequests(pending);
	}

	public void RemoveRequest(JSONRequestObject request)
	{
		if (request == null)
			return;

		List<Dictionary<string, object>> pending = loadPendingRequests();
		pending.RemoveAll((Dictionary<string, object> stored) => (string)stored["id"] == request.RequestId);
		savePendingRequests(pending);
	}

	/// <summary>
	/// Sends every stored request again. A request the server answered is removed whatever the
	/// answer, so none is applied twice; one that got no answer stays for the next time. The
	/// completion gets true when all were answered, and runs at once when none is stored.
	/// </summary>
	public void ExecuteAllPendingRequests(Action<bool> completion)
	{
		List<Dictionary<string, object>> pending = loadPendingRequests();
		if (pending.Count == 0)
		{
			completion(true);
			return;
		}

		int remaining = pending.Count;
		bool allAnswered = true;
		foreach (Dictionary<string, object> stored in pending)
		{
			JSONRequestObject request = null;
			request = JSONRequestObject.FromDictionary(stored, (Dictionary<string, object> response) =>
			{
				if (request.State == JSONRequestState.STATE_SUCCESS)
				{
					RemoveRequest(request);
				}
				else
				{
					allAnswered = false;
				}

				remaining--;
				if (remaining == 0)
					completion(allAnswered);
			});
			JSONRequestManager.SharedInstance().SendRequest(request);
		}
	}

	private List<Dictionary<string, object>> loadPendingRequests()
	{
		List<Dictionary<string, object>> pending = new List<Dictionary<string, object>>();
		string json = PlayerPrefs.GetString(KEY_PENDING_REQUESTS, string.Empty);
		object[] stored = APIJson.Deserialize(json) as object[];
		if (stored != null)
		{
			foreach (object obj in stored)
			{
				pending.Add((Dictionary<string, object>)obj);
			}
		}
		return pending;
	}

	private void savePendingRequests(List<Dictionary<string, object>> pending)
	{
		PlayerPrefs.SetString(KEY_PENDING_REQUESTS, APIJson.Serialize(pending));
		PlayerPrefs.Save();
	}
}
