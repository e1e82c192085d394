using UnityEngine;
using System;
using System.Collections.Generic;

public enum JSONRequestState
{
	STATE_INIT = 0,
	STATE_PENDING,
	STATE_ACTIVE,
	STATE_SUCCESS,
	STATE_FAILED,
	STATE_TIMEOUT
}

/// <summary>
/// One web API call: the url, the parameters posted as a JSON body, and the callback that gets
/// the reply wrapped in the keys of M3Constants (status, statusDesc, response, requestState...).
/// </summary>
public class JSONRequestObject
{
	private const string KEY_ID = "id";
	private const string KEY_URL = "url";
	private const string KEY_PARAMS = "params";

	private string _requestId;
	private string _urlToHit;
	private Dictionary<string, object> _postParams;
	private Action<Dictionary<string, object>> _funcToCall;

	public JSONRequestState State { get; set; }
	public Dictionary<string, object> ResponseToClient { get; private set; }

	public JSONRequestObject(string url, Dictionary<string, object> paramsToSend, Action<Dictionary<string, object>> callBackFunctionToCall)
	{
		_requestId = Guid.NewGuid().ToString();
		_urlToHit = url;
		_postParams = paramsToSend ?? new Dictionary<string, object>();
		_funcToCall = callBackFunctionToCall;
		State = JSONRequestState.STATE_INIT;
	}

	public string RequestId
	{
		get { return _requestId; }
	}

	public string UrlToHit
	{
		get { return _urlToHit; }
	}

	public Dictionary<string, object> PostParams
	{
		get { return _postParams; }
	}

	/// <summary>
	/// Builds ResponseToClient from the finished WWW: error only when WWW reports one, the reply
	/// headers, and the status, description and payload of the body when it is JSON.
	/// </summary>
	public void Execute(WWW responseFromServer)
	{
		ResponseToClient = new Dictionary<string, object>();

		if (!string.IsNullOrEmpty(responseFromServer.error))
		{
			ResponseToClient[M3Constants.SERVER_ERROR] = responseFromServer.error;
		}
		ResponseToClient[M3Constants.SERVER_RESPONSE_HEADER] = responseFromServer.responseHeaders;

		Dictionary<string, object> body = null;
		try
		{
			body = APIJson.Deserialize(responseFromServer.text) as Dictionary<string, object>;
		}
		catch (FormatException e)
		{
			Debug.LogError("WebAPI " + _urlToHit + ": reply is not JSON: " + e.Message);
		}

		if (body != null)
		{
			if (body.ContainsKey(M3Constants.SERVER_STATUS_CODE_KEY))
				ResponseToClient[M3Constants.SERVER_STATUS_CODE_KEY] = body[M3Constants.SERVER_STATUS_CODE_KEY];
			if (body.ContainsKey(M3Constants.SERVER_STATUS_DESC_KEY))
				ResponseToClient[M3Constants.SERVER_STATUS_DESC_KEY] = body[M3Constants.SERVER_STATUS_DESC_KEY];
			if (body.ContainsKey(M3Constants.SERVER_RESPONSE))
				ResponseToClient[M3Constants.SERVER_RESPONSE] = body[M3Constants.SERVER_RESPONSE];
		}
	}

	/// <summary>
	/// A request that never got a reply (timeout) still answers its caller, with the error set.
	/// </summary>
	public void ExecuteWithoutReply(string error)
	{
		ResponseToClient = new Dictionary<string, object>();
		ResponseToClient[M3Constants.SERVER_ERROR] = error;
	}

	public void SendCallback()
	{
		ResponseToClient[M3Constants.SERVER_ACTUAL_REQUEST] = _urlToHit;
		ResponseToClient[M3Constants.SERVER_REQUEST_STATE] = (int)State;
		if (_funcToCall != null)
			_funcToCall(ResponseToClient);
	}

	#region Offline storage
	public Dictionary<string, object> ToDictionary()
	{
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict[KEY_ID] = _requestId;
		dict[KEY_URL] = _urlToHit;
		dict[KEY_PARAMS] = _postParams;
		return dict;
	}

	/// <summary>
	/// A stored request comes back without a callback; the caller that made it is gone.
	/// </summary>
	public static JSONRequestObject FromDictionary(Dictionary<string, object> dict, Action<Dictionary<string, object>> callBackFunctionToCall)
	{
		JSONRequestObject request = new JSONRequestObject((string)dict[KEY_URL], (Dictionary<string, object>)dict[KEY_PARAMS], callBackFunctionToCall);
		request._requestId = (string)dict[KEY_ID];
		return request;
	}
	#endregion
}
