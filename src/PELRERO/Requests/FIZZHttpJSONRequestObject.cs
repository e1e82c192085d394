/*
 * Turns a finished WWW response into one JSONClass for the caller. Execute runs first and builds
 * ResponseToClient from the error text, the headers and the parsed body. SendCallback then adds
 * the url, status code, status description and request state, and passes the object to the
 * callback given to the constructor. SendCallback relies on Execute having created
 * ResponseToClient; if it has not, the first Add throws and the catch only logs the message.
 */
using UnityEngine;
using PELRERO.Utils;
using PELRERO.Managers;
using FIZZJSON;


namespace PELRERO.Requests
{
    // Json request object is derived from FIZZHttpRequestObject class.
    internal class FIZZHttpJSONRequestObject: FIZZHttpRequestObject {
        private JSONClass m_serverResponse;
        public JSONClass ServerResponse {
            get { return m_serverResponse; }
            set { m_serverResponse = value; }
        }

        public new static string ClassName {
            get { return "FIZZHttpJSONRequestObject"; }
        }

        /// <summary>
        /// Passes everything to the base constructor, which sets the retry budget to 3 and turns
        /// error display on, then places the request in FIZZ_POOLS.POOL_START.
        /// </summary>
        public FIZZHttpJSONRequestObject (string url, CallbackFunc callBackFunctionToCall, FIZZ_REQUEST_TYPE requestType,JSONClass paramsToSend = null,bool enableEcryption = false) :base(url,callBackFunctionToCall,requestType,paramsToSend,enableEcryption) { 
			Pool = FIZZ_POOLS.POOL_START;
        }

        private JSONClass m_responseToClient;
        public JSONClass ResponseToClient
        {
            get { return m_responseToClient; }
            set { m_responseToClient = value; }
        }

        public override void Execute(WWW responseFromServer)
        {	
			string jsonresponse = responseFromServer.text;
			FIZZLogger.D ("Json Response of WWW is " + jsonresponse);
            ResponseToClient = new JSONClass();

            // The error key appears only when WWW reports an error, while response_header and
            // response are added in every case, so callers must check for error rather than for a
            // missing response.
            if (!string.IsNullOrEmpty(responseFromServer.error)) {
                ResponseToClient.Add("error", responseFromServer.error);
            }
            ResponseToClient.Add("response_header", new JSONData(FIZZUtil.GetJsonFromDictionary(responseFromServer.responseHeaders)));

			ServerResponse = FIZZUtil.GetJsonClass(jsonresponse);
            ResponseToClient.Add("response", ServerResponse);
        }

        public override void SendCallback() {
            try {
                ResponseToClient.Add("url", UrlToHit);
                ResponseToClient.Add("statusCode", new JSONData((int)ResponseCode));
                ResponseToClient.Add("statusDesc", ResponseDesc);
                ResponseToClient.Add("requestState", new JSONData((int)State));
                funcToCall(ResponseToClient);
            } catch (System.Exception e) {
				FIZZLogger.E (e.Message);    
            }
        }
    }
}
