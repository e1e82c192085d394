/*
 * Holds the state of one HTTP request: url, JSON parameters, encryption flag, callback, retry
 * budget, request state, response code and description. The url, parameters and encryption flag
 * are set only by the constructor and are exposed read-only, while the other values stay settable
 * by the code that sends the request. Subclasses override Execute to read the WWW result and
 * SendCallback to hand it to funcToCall; the base versions of both do nothing.
 */
using UnityEngine;
using PELRERO.Bridge;
using PELRERO.Utils;
using PELRERO.Managers;
using Hashtable = System.Collections.Hashtable;
using FIZZJSON;

namespace PELRERO.Requests
{
    // Base class for http request objects holding the url, parameters, callback and request state.

	internal class FIZZHttpRequestObject:Object {

        private const int MAX_RETRY_COUNT = 3;
        private int retryCount;
        public int RetryCount{
            get { return retryCount; }
            set { retryCount = value; }
        }

        private FIZZ_REQUEST_TYPE type;
        public FIZZ_REQUEST_TYPE Type
        {
            get { return type; }
            set { type = value; }
        }

        private FIZZ_POOLS pool;
        public FIZZ_POOLS Pool
        {
            get { return pool; }
            set { pool = value; }
        }

        private FIZZ_REQUEST_STATE state;
        public FIZZ_REQUEST_STATE State
        {
            get { return state; }
            set { state = value; }
        }

        private FIZZ_RESPONSE_CODE m_responseCode;
		public FIZZ_RESPONSE_CODE ResponseCode
        {
            get { return m_responseCode; }
            set { m_responseCode = value; }
        }

        private string m_responseDesc = string.Empty;
        public string ResponseDesc
        {
            get { return m_responseDesc; }
            set { m_responseDesc = value; }
        }

        private bool m_canShowError;
        public bool CanShowError {
            get { return m_canShowError; }
            set { m_canShowError = value; }
        }

		protected string urlToHit;
        public string UrlToHit {
            get { return urlToHit; }
        }

        protected JSONClass postParams;
        public JSONClass PostParams {
            get { return postParams; }
        }

        protected bool isEncryptionEnabled;
        public bool IsEncryptionEnabled {
            get { return isEncryptionEnabled; }
        }

        private WWW m_webRequest;
        public WWW WebRequest {
            get { return m_webRequest; }
            set { m_webRequest = value; }
        }

        protected CallbackFunc funcToCall;
        public CallbackFunc FuncToCall {
            get { return funcToCall; }
            set { funcToCall = value; }
        }

		/// <summary>
		/// Leaves every field at its default: retry count 0, error display off, url, parameters and
		/// callback null.
		/// </summary>
		protected FIZZHttpRequestObject()
		{}
		// Makes request object using string url ,callback and parameters to be sent.
		protected FIZZHttpRequestObject(string url,CallbackFunc callBackFunctionToCall,FIZZ_REQUEST_TYPE requestType,JSONClass paramsToSend = null,bool enableEcryption = false)
		{
			this.urlToHit = url;
			this.postParams = paramsToSend;
            this.isEncryptionEnabled = enableEcryption;

            this.funcToCall = callBackFunctionToCall;
            this.Type = requestType;
            this.RetryCount = MAX_RETRY_COUNT;
            m_canShowError = true;
		}

        public virtual void Execute(WWW reponseFromServer) {
        }

        public virtual void SendCallback () {
        }

        /// <summary>
        /// Decrements the retry count and returns true while some remain. Starting from 3, the
        /// calls give 2 (true), 1 (true) and then 0 (false), so a request built with the main
        /// constructor allows two retries. Starting from 0, as after the parameterless constructor,
        /// the first call gives -1 and returns false.
        /// </summary>
        public bool RequestTimeOut() {
            bool retry = false;
            retryCount = retryCount - 1;
            if (retryCount > 0) {
                retry = true;
            }
            return retry;
        }

        /// <summary>
        /// Only logs the error; it does not change State or ResponseCode and does not call back.
        /// </summary>
        public void RequestFailed(WWW reponseFromServer) {
            FIZZLogger.D("RequestFailed Called");
            FIZZLogger.D(reponseFromServer.error);
        }
	}
}
