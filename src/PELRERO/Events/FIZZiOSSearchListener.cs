/*
 * Bridges search results from native iOS code into managed code. RegisterCallbacks hands native
 * code two static callbacks. Each callback parses a request string and a result string as JSON,
 * builds the request and result objects, and raises the matching FIZZEventManager event with the
 * result first.
 */
using System.Runtime.InteropServices;
using FIZZJSON;
using PELRERO.Managers;
using PELRERO.Requests;
using PELRERO.Utils;
using AOT;

namespace PELRERO.Events
{
    public class FIZZiOSSearchListener
    {

		private static SearchUserResultDelegate searchUserResultDel;
		private static SearchRoomResultDelegate searchRoomResultDel;

        #region DLLImport

        [DllImport("__Internal")]
		private static extern void _RegisterSearchUserResultCallback(SearchUserResultDelegate callback);

        [DllImport("__Internal")]
		private static extern void _RegisterSearchRoomResultCallback(SearchRoomResultDelegate callback);

        #endregion

		/// <summary>
		/// Must run before any search result can reach managed code.
		/// </summary>
		public void RegisterCallbacks()
		{
			_RegisterSearchUserResultCallback(SearchUserResult);
			_RegisterSearchRoomResultCallback(SearchRoomResult);
		}

		/// <summary>
		/// Native code passes two strings, result first and request second; swapping them would
		/// send each string to the wrong factory.
		/// </summary>
		private delegate void SearchUserResultDelegate(string result, string request);
		
		[MonoPInvokeCallback(typeof(SearchUserResultDelegate))]
		protected static void SearchUserResult(string result, string request)
		{
			// The request and result are parsed independently, so their order here has no effect
			// on what the event receives.
			JSONClass r_request = FIZZJSONParser.MakeJSONClass(request);
			FIZZSearchRequest fizzSearchRequest = FIZZSearchRequestImpl.Create(r_request);

			JSONClass r_result = FIZZJSONParser.MakeJSONClass(result);
			FIZZUserSearchResult userSearchResult = FIZZUserSearchResultImpl.Create(r_result);

			FIZZEventManager.OnSearchUserResult(userSearchResult, fizzSearchRequest);
		}
		
		private delegate void SearchRoomResultDelegate(string result, string request);
		
		[MonoPInvokeCallback(typeof(SearchRoomResultDelegate))]
		protected static void SearchRoomResult(string result, string request)
		{
			JSONClass r_request = FIZZJSONParser.MakeJSONClass(request);
			FIZZSearchRequest fizzSearchRequest = FIZZSearchRequestImpl.Create(r_request);
			
			JSONClass r_result = FIZZJSONParser.MakeJSONClass(result);
			FIZZRoomSearchResult roomSearchResult = FIZZRoomSearchResultImpl.Create(r_result);
			
			FIZZEventManager.OnSearchRoomResult(roomSearchResult, fizzSearchRequest);
		}
    }

}
