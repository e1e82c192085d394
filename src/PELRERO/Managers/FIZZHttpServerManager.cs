/*
 * Queues HTTP requests into a fixed set of pools and caps how many run at once in each pool.
 * Requests run as Unity WWW coroutines on the main thread. SendRequest rejects a request whose URL
 * and post body match one already queued in any pool. Otherwise it starts the request if the pool
 * has room, or leaves it pending. Each finished request leaves its pool's list through
 * RequestCompleted, which starts the next pending one, so every request must end on a path that
 * calls RequestCompleted.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PELRERO.Service;
using PELRERO.Requests;
using PELRERO.Utils;

namespace PELRERO.Managers {
    /**
     * This class is responsible for managing http requests made by the SDK code for getting/posting many data.
     */
    internal class FIZZHttpServerManager
    {
        /// <summary>
        /// Response field read by CheckForDirty; its value is parsed as an integer and 1 means
        /// dirty.
        /// </summary>
        private static string IS_DIRTY_KEY = "isDirty";
        /// <summary>
        /// Seconds, compared against differences of Time.time in SendRequestToServer.
        /// </summary>
        private const int REQUEST_TIMEOUT = 30; //30 seconds for each request.
        /// <summary>
        /// Each list holds both active and pending requests in arrival order, and a request stays
        /// in it until RequestCompleted removes it.
        /// </summary>
        private Dictionary<FIZZ_POOLS,List<FIZZHttpRequestObject>> queueDictionary;
        private static FIZZHttpServerManager serverManagerInstance = null;

        public FIZZHttpServerManager()
        {
        }

        /**
         * You should not call this method, use SharedInstance instead
         */
        private void InitializeFIZZHttpServerManager()
        {
            // The loop assumes the pools are consecutive enum values from POOL_START to POOL_4;
            // IsUniqueRequest and DisposeAllActiveRequests walk the same range.
            queueDictionary = new Dictionary<FIZZ_POOLS,List<FIZZHttpRequestObject>>();
            for (FIZZ_POOLS pool = FIZZ_POOLS.POOL_START; pool <= FIZZ_POOLS.POOL_4; pool++) {
                List<FIZZHttpRequestObject> queue = new List<FIZZHttpRequestObject>();
                queueDictionary[pool] = queue;
            }
        }

        /**
         * Use this method to send all the requests to FIZZ Server
         */
        public void SendRequest(FIZZHttpRequestObject request){
            FIZZLogger.D("FIZZHttpServerManager SendRequest: url => " + request.UrlToHit);

            request.State = FIZZ_REQUEST_STATE.STATE_PENDING;
            // Requests can't be sent out multiple times at the same time. However, they can be sent out multiple times at differrent times.
            if (!IsUniqueRequest (request)) {
                return; // Request cannot be sent out multiple times at the same time
            }

            // Returns null only for a pool outside POOL_START..POOL_4, since initialization
            // creates a list for each of those.
            List<FIZZHttpRequestObject> queue = GetQueueForPool (request.Pool);

            // The count includes active and pending requests. With POOL_2 at limit 2 and two
            // requests queued, a third is only queued and starts when one of them completes.
            if (queue.Count < GetMaximumQueueSize (request.Pool)) {
                SendWWWRequest (request);
            }

            // Added whether or not it was started, so the list length counts it toward the pool's
            // limit.
            queue.Add (request);

        }

        private void SendWWWRequest(FIZZHttpRequestObject request) {
            request.State = FIZZ_REQUEST_STATE.STATE_ACTIVE;
            request.WebRequest = null;

            // Runs the coroutine through MainThreadExecutor, since WWW and Time.time are used from
            // the main thread.
            MainThreadExecutor.SharedInstance().EnqueueCoroutine(SendRequestToServer(request));
        }

        private List<FIZZHttpRequestObject> GetQueueForPool(FIZZ_POOLS pool) {
            if (queueDictionary.ContainsKey(pool)) {
                return queueDictionary[pool];
            }

            return null;
        }

        public static FIZZHttpServerManager SharedInstance()
        {
            if (serverManagerInstance == null) {
                serverManagerInstance = new FIZZHttpServerManager ();
                serverManagerInstance.InitializeFIZZHttpServerManager ();
            }

            return serverManagerInstance;
        }

        //This Method is responsible for sending the request to the server.
        IEnumerator SendRequestToServer(FIZZHttpRequestObject request) {
            // Only GET and POST build a WWW; both send a JSON content type.
            WWW www = null;
            Dictionary<string,string> headers = new Dictionary<string,string>();
            headers ["Content-Type"] = "application/json";

            if (request.Type == FIZZ_REQUEST_TYPE.TYPE_GET) {
                www = new WWW(request.UrlToHit, (byte[])null, headers);
            } else if (request.Type == FIZZ_REQUEST_TYPE.TYPE_POST) {
                FIZZJSON.JSONClass post = request.PostParams;
                string strPost = post.ToString();

                FIZZLogger.D("Post params for WWW are "+strPost);

                // The POST body is the UTF-8 bytes of the PostParams JSON text.
                byte[] body = System.Text.Encoding.UTF8.GetBytes(strPost);

                www = new WWW(request.UrlToHit,body,headers);

            }

            // Stored so DisposeAllActiveRequests can dispose it while in flight.
            request.WebRequest = www;

            FIZZLogger.D("WWW url is "+www.url);
            // Time.time is game time in seconds, polled once per frame. For example, starting at
            // 10.0, the loop gives up on the first frame after 40.0.
            float startTime = Time.time;
            while (!www.isDone) {
                float postTime = Time.time;
                if( (postTime - startTime) > REQUEST_TIMEOUT) {
                    request.State = FIZZ_REQUEST_STATE.STATE_TIMEOUT;
                    break;
                }
                yield return null;
            }
            FIZZLogger.D ("FIZZHttpServerManager SendRequestToServer : requestTime:" + (Time.time - startTime));
            if (request.State == FIZZ_REQUEST_STATE.STATE_TIMEOUT) {
                // RequestTimeOut decides whether to retry. A retry keeps the request in its pool
                // list and reuses its slot, so no pending request starts.
                bool retry = request.RequestTimeOut();
                if (retry) {
                    www.Dispose();
                    SendWWWRequest(request);
                }else {
                    request.State = FIZZ_REQUEST_STATE.STATE_TIMEOUT;
                    request.RequestFailed(www);
                    RequestCompleted(request);
                    FIZZErrorHelper.GetInstance().HandleRequest(request);
                    www.Dispose();
                }

            }else if (www.isDone && string.IsNullOrEmpty(www.error)) {
                
                request.State = FIZZ_REQUEST_STATE.STATE_SUCCESS;
                // Execute gets the response first so the error helper can then read the response
                // code from it.
                request.Execute(www);
                
                // Response parse & handle
                FIZZErrorHelper.GetInstance().ParseForResponseCode(request);
                
                // The callback fires only when HandleRequest returns true, but the request is
                // completed either way.
                if (FIZZErrorHelper.GetInstance().HandleRequest(request)) {
                    request.SendCallback();
                }
                RequestCompleted(request);
                www.Dispose();
            }else{

                request.State = FIZZ_REQUEST_STATE.STATE_FAILED;

                // Error parse & handle
                FIZZErrorHelper.GetInstance().ParseForErrorCode(www, request);
                request.RequestFailed(www);
                
                // RequestCompleted runs before HandleRequest, so the next pending request in the
                // pool is already started.
                RequestCompleted(request);
                FIZZErrorHelper.GetInstance().HandleRequest(request);



                FIZZLogger.D("FIZZHttpServerManager"+www.error+" <----> "+www.text);
                www.Dispose();
            }

            // Runs after every outcome, including a retry.
            CheckForDirty (request);
        }

        /// <summary>
        /// Starts at most one pending request, the earliest in the list, which keeps the pool at
        /// its limit.
        /// </summary>
        private void RequestCompleted(FIZZHttpRequestObject request) {
            FIZZLogger.D ("RequestCompleted Called");
            List<FIZZHttpRequestObject> queue = GetQueueForPool (request.Pool);
            queue.Remove (request);

            foreach (FIZZHttpRequestObject obj in queue) {
                if (obj.State == FIZZ_REQUEST_STATE.STATE_PENDING) {
                    SendWWWRequest (obj);
                    break;
                }
            }
        }

        /// <summary>
        /// Two requests match when their URLs are equal and their PostParams strings are equal.
        /// Convert.ToString turns a null PostParams into an empty string, so two GETs to one URL
        /// match.
        /// </summary>
        private bool IsUniqueRequest(FIZZHttpRequestObject request) {
            bool isUnique = true;

            for (FIZZ_POOLS pool = FIZZ_POOLS.POOL_START; pool <= FIZZ_POOLS.POOL_4; pool++) {
                List<FIZZHttpRequestObject> queue = new List<FIZZHttpRequestObject> ();
                if (queueDictionary.ContainsKey (pool)) {
                    queue = queueDictionary [pool];
                }

                foreach (FIZZHttpRequestObject obj in queue) {
                    if (string.Compare (obj.UrlToHit, request.UrlToHit) == 0 && string.Compare (System.Convert.ToString ((object)obj.PostParams), System.Convert.ToString ((object)request.PostParams)) == 0) {
                        isUnique = false;
                        break;
                    }
                }

                if (!isUnique) {
                    break;
                }
            }

            return isUnique;
        }

        private void CheckForDirty(FIZZHttpRequestObject request){
            // The exact type is compared, so subclasses of FIZZHttpJSONRequestObject are not
            // checked.
            if (request.GetType() == typeof(FIZZHttpJSONRequestObject)) {
					FIZZHttpJSONRequestObject requestObject = (FIZZHttpJSONRequestObject)request;
                    if (requestObject.State == FIZZ_REQUEST_STATE.STATE_SUCCESS && requestObject.ServerResponse.HasKey(IS_DIRTY_KEY)) {
					bool isDirty = System.Convert.ToInt32((string)requestObject.ServerResponse [IS_DIRTY_KEY]) == 1;
					if (isDirty) {
					}
				}
			}
		}

        /// <summary>
        /// Disposes each queued request's WWW and empties every pool, including pending requests
        /// that never started.
        /// </summary>
        public void DisposeAllActiveRequests() {
            for (FIZZ_POOLS pool = FIZZ_POOLS.POOL_START; pool <= FIZZ_POOLS.POOL_4; pool++) {
                List<FIZZHttpRequestObject> queue = new List<FIZZHttpRequestObject> ();
                if (queueDictionary.ContainsKey (pool)) {
                    queue = queueDictionary [pool];
                }

                foreach (FIZZHttpRequestObject obj in queue) {
                    if (obj.WebRequest != null) {
                        obj.WebRequest.Dispose();
                    }
                }

                queue.Clear();
            }
        }

        /// <summary>
        /// POOL_START allows five queued requests; every other pool, including any unlisted value,
        /// allows two.
        /// </summary>
        private int GetMaximumQueueSize(FIZZ_POOLS pool) {
            int maxQueueSize = 2;
            switch (pool) {
                case FIZZ_POOLS.POOL_START:
                    maxQueueSize = 5;
                    break;
                case FIZZ_POOLS.POOL_2:
                    maxQueueSize = 2;
                    break;
                case FIZZ_POOLS.POOL_3:
                    maxQueueSize = 2;
                    break;
                case FIZZ_POOLS.POOL_4:
                    maxQueueSize = 2;
                    break;
                default:
                    maxQueueSize = 2;
                    break;
            }

            return maxQueueSize;
        }
    }
}
