/*
 * Turns a search acknowledgement into a FIZZJSON object with paging values and two result lists,
 * one of rooms and one of users. ParseSearchResponse decodes the message and copies the common
 * error, status and warning fields and the paging values. It then builds the room list with
 * ConvertSearchRoomAckToJson and the user list with
 * FIZZProfileResponseParserP.ConvertUserProfileAckToJson. Decode errors propagate to the caller;
 * errors while building the JSON are logged and the partly built object is returned.
 */
using PELRERO.Data;
using FIZZJSON;
using System;
using PELRERO.Utils;
using Google.Protobuf.Collections;
using Google.Protobuf;

namespace PELRERO.Protobuf
{ 
    public class FIZZSearchResponseParserP : FIZZBaseResponseParserP
    {
        /// <summary>
        /// Search room summaries carry id, userCount and a client timestamp but no status or owner,
        /// unlike the room shape in FIZZRoomResponseParserP. Type, limit and count are written as
        /// text through ToString. A failure logs and returns the keys set so far.
        /// </summary>
        private static JSONClass ConvertSearchRoomAckToJson(FIZZRoomComponentP fizzRoomComponentP)
        {
            JSONClass json = new JSONClass();
            try
            {
                json.Add("id", new JSONData(fizzRoomComponentP.Id));
                json.Add("name", new JSONData(fizzRoomComponentP.Name));
                json.Add("avatar", new JSONData(fizzRoomComponentP.Avatar));
                json.Add("roles", new JSONData(fizzRoomComponentP.Roles));
                json.Add("settings", new JSONData(fizzRoomComponentP.Settings));
                json.Add("type", new JSONData(fizzRoomComponentP.Type.ToString()));
                json.Add("userLimit", new JSONData(fizzRoomComponentP.Userlimit.ToString()));
                json.Add("userCount", new JSONData(fizzRoomComponentP.UserCount.ToString()));
                json.Add("client_updated_timestamp", new JSONData(fizzRoomComponentP.ClientUpdatedTimestamp));
            }
            catch (Exception e) {
                FIZZLogger.E(e);
            }
            return json;
        }

        /// <summary>
        /// A null list yields an empty array rather than an exception, and users keep message
        /// order.
        /// </summary>
        private static JSONArray ConvertUserListAckToJson (RepeatedField<FIZZUserProfileP> userList)
        {
            JSONArray jsonArr = new JSONArray();
            if (userList != null)
            {
                foreach (FIZZUserProfileP userProfileP in userList)
                {
                    JSONClass user = FIZZProfileResponseParserP.ConvertUserProfileAckToJson(userProfileP);
                    jsonArr.Add(user);
                }
            }
            return jsonArr;
        }

        /// <summary>
        /// Same null handling as the user list: null gives an empty array.
        /// </summary>
        private static JSONArray ConvertRoomListAckToJson(RepeatedField<FIZZRoomComponentP> roomList)
        {
            JSONArray jsonArr = new JSONArray();
            if (roomList != null)
            {
                foreach (FIZZRoomComponentP fizzRoomComponentP in roomList)
                {
                    jsonArr.Add(ConvertSearchRoomAckToJson(fizzRoomComponentP));

                }
            }
            return jsonArr;
        }

        public static JSONClass ParseSearchResponse(string base64ResStr)
        {
            JSONClass responseJson = null;
            CodedInputStream stream = GetInputStream(base64ResStr);
            FIZZSearchAckP protoRes = new FIZZSearchAckP();
            protoRes.MergeFrom(stream);
            try
            {
                responseJson = new JSONClass();
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
                responseJson.Add("warning", ConvertWarningsToJson(protoRes.Warning));
                // The paging values are copied as received, and pageSize is written as text.
                responseJson.Add("lastFetchedId", new JSONData(protoRes.LastFetchedId));
                responseJson.Add("pageSize", new JSONData(protoRes.PageSize.ToString()));
                responseJson.Add("lastFetchedName", new JSONData(protoRes.LastFetchedName));
                responseJson.Add("roomList", ConvertRoomListAckToJson(protoRes.RoomList));
                responseJson.Add("userList", ConvertUserListAckToJson(protoRes.UserList));
            }
            catch (Exception e)
            {
                FIZZLogger.E(e);
            }
            return responseJson;
        }
    }
}
