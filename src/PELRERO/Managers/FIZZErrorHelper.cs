using PELRERO.Requests;
using PELRERO.Utils;
using UnityEngine;

namespace PELRERO.Managers
{
	/// <summary>Gives a finished HTTP request its response code and says whether its caller gets the answer.</summary>
	internal class FIZZErrorHelper
	{
		static FIZZErrorHelper instance;

		public static FIZZErrorHelper GetInstance()
		{
			if (instance == null)
				instance = new FIZZErrorHelper();
			return instance;
		}

		/// <summary>A request answered with a JSON body succeeded; one whose body is not JSON failed.</summary>
		public void ParseForResponseCode(FIZZHttpRequestObject request)
		{
			FIZZHttpJSONRequestObject jsonRequest = request as FIZZHttpJSONRequestObject;
			if (jsonRequest != null && jsonRequest.ServerResponse == null)
			{
				request.ResponseCode = FIZZ_RESPONSE_CODE.RESPONSE_INTERNAL_SERVER_ERROR;
				request.ResponseDesc = "The response is not JSON";
				return;
			}
			request.ResponseCode = FIZZ_RESPONSE_CODE.RESPONSE_SUCCESS;
			request.ResponseDesc = "OK";
		}

		/// <summary>A transport failure: no answer, or an HTTP error status.</summary>
		public void ParseForErrorCode(WWW www, FIZZHttpRequestObject request)
		{
			string error = www.error ?? string.Empty;
			if (error.StartsWith("404")) request.ResponseCode = FIZZ_RESPONSE_CODE.RESPONSE_API_NOT_FOUND;
			else if (error.StartsWith("403")) request.ResponseCode = FIZZ_RESPONSE_CODE.RESPONSE_API_FORBIDDEN;
			else if (error.StartsWith("Cannot connect")) request.ResponseCode = FIZZ_RESPONSE_CODE.RESPONSE_NETWORK_UNREACHABLE;
			else request.ResponseCode = FIZZ_RESPONSE_CODE.RESPONSE_FAILED;
			request.ResponseDesc = error;
		}

		/// <summary>True when the request succeeded; a failed or timed-out one is logged.</summary>
		public bool HandleRequest(FIZZHttpRequestObject request)
		{
			if (request.State == FIZZ_REQUEST_STATE.STATE_TIMEOUT)
				request.ResponseCode = FIZZ_RESPONSE_CODE.RESPONSE_TIMEOUT;
			if (request.ResponseCode == FIZZ_RESPONSE_CODE.RESPONSE_SUCCESS)
				return true;
			if (request.CanShowError)
				FIZZLogger.E(request.UrlToHit + ": " + request.ResponseCode + " " + request.ResponseDesc);
			return false;
		}
	}
}
