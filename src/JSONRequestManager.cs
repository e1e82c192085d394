using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Sends web API requests, each in its own coroutine on a hidden object that survives scene
/// loads. At most MAX_ACTIVE_REQUESTS run at once; the rest wait in the order they were sent.
/// </summary>
public class JSONRequestManager : MonoBehaviour
{
	private const int REQUEST_TIMEOUT = 30; // seconds of game time for each request
	private const int MAX_ACTIVE_REQUESTS = 5;

	private static JSONRequestManager _instance;
	private List<JSONRequestObject> _queue = new List<JSONRequestObject>();

	public static JSONRequestManager SharedInstance()
	{
		if (_instance == null)
		{
			GameObject managerObject = new GameObject("(singleton) JSONRequestManager");
			_instance = managerObject.AddComponent<JSONRequestManager>();
			DontDestroyOnLoad(managerObject);
		}
		return _instance;
	}

	public void SendRequest(JSONRequestObject request)
	{
		request.State = JSONRequestState.STATE_PENDING;
		bool canStart = activeRequestCount() < MAX_ACTIVE_REQUESTS;
		_queue.Add(request);
		if (canStart)
		{
			sendWWWRequest(request);
		}
	}

	private int activeRequestCount()
	{
		int count = 0;
		foreach (JSONRequestObject request in _queue)
		{
			if (request.State == JSONRequestState.STATE_ACTIVE)
				count++;
		}
		return count;
	}

	private void sendWWWRequest(JSONRequestObject request)
	{
		request.State = JSONRequestState.STATE_ACTIVE;
		StartCoroutine(sendRequestToServer(request));
	}

	private IEnumerator sendRequestToServer(JSONRequestObject request)
	{
		string strPost = APIJson.Serialize(request.PostParams);
		Debug.Log("WebAPI request: " + request.UrlToHit + " " + strPost);

		byte[] body = Encoding.UTF8.GetBytes(strPost);
		WWW www = new WWW(request.UrlToHit, body, APIContextManager.GetRequestHeaders());

		// A reply never reaches the caller within the call that sent it, even when the WWW is
		// already done, so a caller may keep the returned request before its callback runs.
		yield return null;

		float startTime = Time.time;
		while (!www.isDone)
		{
			if ((Time.time - startTime) > REQUEST_TIMEOUT)
			{
				request.State = JSONRequestState.STATE_TIMEOUT;
				break;
			}
			yield return null;
		}

		if (request.State == JSONRequestState.STATE_TIMEOUT)
		{
			request.ExecuteWithoutReply("Request timed out");
		}
		else
		{
			request.State = string.IsNullOrEmpty(www.error) ? JSONRequestState.STATE_SUCCESS : JSONRequestState.STATE_FAILED;
			request.Execute(www);
		}

		Debug.Log("WebAPI reply: " + request.UrlToHit + " " + request.State + " " + describeReply(request.ResponseToClient));

		// The slot is freed before the callback, so a request the callback sends can start at once.
		requestCompleted(request);
		request.SendCallback();
	}

	private static string describeReply(Dictionary<string, object> reply)
	{
		if (reply.ContainsKey(M3Constants.SERVER_STATUS_CODE_KEY))
			return reply[M3Constants.SERVER_STATUS_CODE_KEY] + " " + APIResponseManager.ParseErrorResponse(reply);
		return reply.ContainsKey(M3Constants.SERVER_ERROR) ? (string)reply[M3Constants.SERVER_ERROR] : string.Empty;
	}

	private void requestCompleted(JSONRequestObject request)
	{
		_queue.Remove(request);

		foreach (JSONRequestObject waiting in _queue)
		{
			if (waiting.State == JSONRequestState.STATE_PENDING)
			{
				sendWWWRequest(waiting);
				break;
			}
		}
	}
}
