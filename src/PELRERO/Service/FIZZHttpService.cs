/*
 * Builds POST requests for three server endpoints and sends them through the shared
 * FIZZHttpServerManager. Each public request method stores the caller's responseAck in its own
 * static field and hands a static callback to FIZZHttpJSONRequestObject. When the JSONClass
 * arrives, that callback turns it into a string and passes it to the stored delegate. Each
 * endpoint keeps only one delegate, so a second request of the same kind made before the first
 * answer arrives replaces it, and both answers reach the newer delegate.
 */
using UnityEngine;
using PELRERO.Constants;
using PELRERO.Utils;
using PELRERO.Managers;
using PELRERO.Requests;
using FIZZJSON;
using PELRERO.FIZZEnum;

namespace PELRERO.Service
{
    internal class FIZZHttpService {
        private static System.Action<string> translationResponseDelegate;
        private static System.Action<string> serviceResponseDelegate;
        private static System.Action<string> createUserResponseDelegate;

        public static void CreateGuestUser(string gameId, string appSecretKey,string deviceId,System.Action<string> responseAck,PELREROEnvironment sdkEnvironment) {
            string url = FIZZUtil.GetServerURL(sdkEnvironment) + "/api/sdk/v0.5/create_anonymous_user";
            
            JSONClass parameters = new JSONClass();
            parameters.Add("appId", gameId);
            parameters.Add("appSecret", appSecretKey);
            parameters.Add("deviceId", deviceId);
            parameters.Add("internal_user_id", deviceId);
            parameters.Add("sdk_version", FIZZConstants.SERVER_SDK_VERSION);

            createUserResponseDelegate = responseAck;

            FIZZHttpJSONRequestObject httpJsonRequestObject = new FIZZHttpJSONRequestObject(url, CreateGuestUserCallback, FIZZ_REQUEST_TYPE.TYPE_POST, parameters);
            FIZZHttpServerManager.SharedInstance().SendRequest(httpJsonRequestObject);
        }

        public static void SendTranslationRequest (JSONClass parameters, System.Action<string> responseAck,PELREROEnvironment sdkEnvironment)
		{
			string url = FIZZUtil.GetServerURL (sdkEnvironment) + "/api/v0.5/translate_array";
			// If adding sdk_version fails, the failure is logged and the request is still built
			// and sent.
			try{
				// The translation request sends a fixed "1.0" here, whereas the guest-user request
				// sends FIZZConstants.SERVER_SDK_VERSION.
				parameters.Add ("sdk_version", "1.0");
			}catch (System.Exception e) {
				FIZZLogger.E (e);
			}

			translationResponseDelegate =  responseAck;
			try{
				FIZZHttpJSONRequestObject httpJsonRequestObject = new FIZZHttpJSONRequestObject (url,SendTranslationRequestCallback,FIZZ_REQUEST_TYPE.TYPE_POST,parameters);
				FIZZHttpServerManager.SharedInstance().SendRequest(httpJsonRequestObject);
			}catch(System.Exception e){
				FIZZLogger.E (e);
			}
		}

        public static void IsServiceAvailable(string appId,System.Action<string> responseAck,PELREROEnvironment sdkEnvironment) {
            string url = FIZZUtil.GetServerURL(sdkEnvironment) + "/api/v0.5/service_state";
		
            JSONClass parameters = new JSONClass();
            parameters.Add("appId", appId);
            serviceResponseDelegate = responseAck;

            FIZZHttpJSONRequestObject httpJsonRequestObject = new FIZZHttpJSONRequestObject(url, IsServiceAvailableCallback, FIZZ_REQUEST_TYPE.TYPE_POST, parameters);
            FIZZHttpServerManager.SharedInstance().SendRequest(httpJsonRequestObject);
        }

        public static void CreateGuestUserCallback(JSONClass responseDict) {
            // When no delegate is stored, the response is dropped without any log.
            if (createUserResponseDelegate != null) {
                createUserResponseDelegate(responseDict.ToString());
            }
        }

        public static void SendTranslationRequestCallback(JSONClass responseDict)
        {
			FIZZLogger.D("SendTranslationRequestCallback");
			// Exceptions thrown by the caller's delegate are logged here. The other two callbacks
			// leave such exceptions to the catch in FIZZHttpJSONRequestObject.SendCallback.
			try{
            if (translationResponseDelegate != null)
            {
                translationResponseDelegate(responseDict.ToString());
            }
			}catch(System.Exception e){
				FIZZLogger.E(e);
			}
		}

        public static void IsServiceAvailableCallback(JSONClass responseDict) {
            FIZZLogger.D("IsServiceAvailableCallback");
            if (serviceResponseDelegate != null) {
                serviceResponseDelegate(responseDict.ToString());
            }
        }
    }
}
