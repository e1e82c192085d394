/*
 * Converts translation protobuf messages into FIZZJSON objects. ParseTranslationAckResponse
 * handles the acknowledgement, which carries only the error, status and warning fields.
 * ParseTranslateArrayEventReponse also maps each translated text entry (id, error, content)
 * through the two private helpers into a texts array. Both decode before their try block, so
 * decode failures reach the caller, while failures in building the JSON are logged and a partial
 * object is returned.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using FIZZJSON;
using PELRERO.Data;
using System;
using PELRERO.Utils;

namespace PELRERO.Protobuf
{
    public class FIZZTranslationResponseParserP : FIZZBaseResponseParserP
    {
        private static JSONClass ConvertFizzTranslationTextToJsonObject(FIZZTranslationOutTextP transTextP)
        {
            JSONClass json = new JSONClass();
            try
            {
                // Indexer assignment sets one key per field; on failure the object keeps the keys
                // already set.
                json["id"] = new JSONData(transTextP.Id);
				json["error"] = new JSONData(transTextP.Error);
				json["content"] = new JSONData(transTextP.Content);
            }
            catch (Exception e)
            {
                FIZZLogger.E(e);
            }
            return json;
        }
        
        private static JSONArray ConvertFizzTranslationTextListToJsonArray(RepeatedField<FIZZTranslationOutTextP> transTextPs)
        {
            JSONArray jsonArr = new JSONArray(); 
            foreach (FIZZTranslationOutTextP transTextP in transTextPs)
            {
                JSONClass transText = ConvertFizzTranslationTextToJsonObject(transTextP);
                jsonArr.Add(transText);
            }
            return jsonArr;
        }
        
        /// <summary>
        /// No texts key here: only the common fields of the acknowledgement are read.
        /// </summary>
        public static JSONClass ParseTranslationAckResponse(string base64ResStr)
        {
            JSONClass responseJson = null;
            CodedInputStream stream = GetInputStream(base64ResStr);
            FIZZTranslateArrayAckP protoRes = new FIZZTranslateArrayAckP();
            protoRes.MergeFrom(stream);

            try {
                responseJson = new JSONClass();
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg) );
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode) );
                responseJson.Add("warning", ConvertWarningsToJson(protoRes.Warning));
            }
            catch(Exception e) {
                FIZZLogger.E(e);
            }
            return responseJson;
        }
        
        public static JSONClass ParseTranslateArrayEventReponse(string base64ResStr)
        {
			JSONClass responseJson = null;
			CodedInputStream stream = GetInputStream(base64ResStr);
			FIZZOnTranslateArrayResponseP protoRes = new FIZZOnTranslateArrayResponseP();
			protoRes.MergeFrom(stream);

			try
			{
				responseJson = new JSONClass();
				responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
				responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
				responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
				responseJson.Add("warning", ConvertWarningsToJson(protoRes.Warning));
				
				// Texts keep message order, so index i in the array matches the i-th entry in the
				// message.
				responseJson.Add("texts", ConvertFizzTranslationTextListToJsonArray(protoRes.Texts));
			}
			catch (Exception e)
			{
				FIZZLogger.E(e);
			}
			return responseJson;
        }
    }
}
