/*
 * Converts room-related protobuf acknowledgements and events, read from a response string, into
 * FIZZJSON objects. Each public Parse or On method works the same way: it gets a CodedInputStream
 * from the inherited GetInputStream, merges it into a fresh message, and copies the error, status
 * and warning fields plus message-specific data into a new JSONClass. Nested room and user-in-room
 * records are flattened by the Convert helpers, and ConvertRoomsAckToJson is public. Exceptions
 * while building the JSON are logged and the partly filled object is returned. Decoding happens
 * before the try, so decode failures reach the caller.
 */
using PELRERO.Data;
using FIZZJSON;
using System;
using PELRERO.Utils;
using Google.Protobuf.Collections;
using Google.Protobuf;

namespace PELRERO.Protobuf
{
    /// <summary>
    /// All members are static and no fields are shared, so calls need no setup or ordering.
    /// </summary>
    public class FIZZRoomResponseParserP : FIZZBaseResponseParserP
    {
        /// <summary>
        /// Flattens a full room record into a JSON object. There is no null check, so a null record
        /// throws inside the try; the error is logged and an empty object is returned. A failure
        /// part-way keeps the keys added before it.
        /// </summary>
        private static JSONClass ConvertRoomAckToJson(FIZZUserRoomP userRoomP)
        {
            JSONClass json = new JSONClass();
            try
            {
                json.Add("name", new JSONData(userRoomP.Name));
                json.Add("roles", new JSONData(userRoomP.Roles));
                json.Add("roomID", new JSONData(userRoomP.RoomId));
                json.Add("options", new JSONData(userRoomP.Options));
                json.Add("avatar", new JSONData(userRoomP.Avatar));
                json.Add("app_user_id", new JSONData(userRoomP.AppUserId));
                json.Add("settings", new JSONData(userRoomP.Settings));
                // ToString on an enum gives its member name, so type is written as text and not as
                // its number.
                json.Add("type", new JSONData(userRoomP.Type.ToString()));
                json.Add("status", new JSONData(userRoomP.Status.ToString()));
                json.Add("status", new JSONData((int)userRoomP.Status));
                json.Add("isMute", new JSONData(userRoomP.Ismute.ToString()));
                json.Add("owner_user_app_id", new JSONData(userRoomP.OwnerUserAppId));
                json.Add("isDeleted", new JSONData(userRoomP.IsDeleted.ToString()));
                json.Add("userLimit", new JSONData(userRoomP.Userlimit.ToString()));
            }
            catch (Exception e)
            {
                FIZZLogger.E(e);
            }
            return json;
        }

        /// <summary>
        /// Builds the shorter per-user record: only updated, options, app_user_id and a numeric
        /// status. A null input yields an empty object, not an exception.
        /// </summary>
        private static JSONClass ConvertUserRoomAckToJson(FIZZUserRoomP userInRoom)
        {
            JSONClass json = new JSONClass();
            if (userInRoom != null)
            {
                try
                {
                    json.Add("updated", new JSONData(userInRoom.Updated));
                    json.Add("options", new JSONData(userInRoom.Options));
                    json.Add("app_user_id", new JSONData(userInRoom.AppUserId));
                    // Status is written as the enum's integer value here, not its name.
                    json.Add("status", new JSONData((int)userInRoom.Status));
                }
                catch (Exception e)
                {
                    FIZZLogger.E(e);
                }
            }
            return json;
        }

        /// <summary>
        /// Keeps message order and adds one short-form object per user; an empty field gives an
        /// empty array.
        /// </summary>
        private static JSONArray ConvertUsersInRoomAckToJson(RepeatedField<FIZZUserRoomP> usersInRoom)
        {
            JSONArray jsonArr = new JSONArray();
            foreach (FIZZUserRoomP userRoomP in usersInRoom)
            {
                JSONClass userInRoom = ConvertUserRoomAckToJson(userRoomP);
                jsonArr.Add(userInRoom);
            }

            return jsonArr;
        }

        /// <summary>
        /// ParseJoinRoomResponse uses this for usersInRoom and OnJoinRoomRequest uses it for
        /// requests, so those entries carry the full room shape, not the short user shape.
        /// </summary>
        public static JSONArray ConvertRoomsAckToJson(RepeatedField<FIZZUserRoomP> protoRooms)
        {
            JSONArray jsonArr = new JSONArray();
            foreach (FIZZUserRoomP userRoomP in protoRooms)
            {
                JSONClass room = ConvertRoomAckToJson(userRoomP);
                jsonArr.Add(room);
            }

            return jsonArr;
        }

        /// <summary>
        /// Decodes a join acknowledgement. MergeFrom runs before the try, so a malformed stream
        /// throws to the caller instead of returning null. Inside the try, responseJson is already
        /// non-null, so an exception part-way returns the keys added so far.
        /// </summary>
        public static JSONClass ParseJoinRoomResponse(string base64ResStr)
        {
            JSONClass responseJson = null;
            // GetInputStream comes from FIZZBaseResponseParserP and gives the stream that
            // MergeFrom reads.
            CodedInputStream stream = GetInputStream(base64ResStr);
            FIZZJoinRoomAckP protoRes = new FIZZJoinRoomAckP();
            protoRes.MergeFrom(stream);
            try
            {
                responseJson = new JSONClass();
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                // errorCode is the enum cast to int, so callers compare numbers, while status
                // stays as the enum name.
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
                responseJson.Add("warning", ConvertWarningsToJson(protoRes.Warning));
                // Each usersInRoom entry goes through the full room converter and carries name,
                // roles, roomID and the other room fields.
                responseJson.Add("usersInRoom", ConvertRoomsAckToJson(protoRes.UserInRoom));
            }
            catch (Exception e)
            {
                FIZZLogger.E(e);
            }
            return responseJson;
        }

        /// <summary>
        /// Same decode-then-build steps as ParseJoinRoomResponse, for a delete acknowledgement with
        /// only the common error, status and warning fields.
        /// </summary>
        public static JSONClass ParseDeleteRoomResponse(string base64ResStr)
        {
            JSONClass responseJson = null;
            CodedInputStream stream = GetInputStream(base64ResStr);
            FIZZDeleteRoomAckP protoRes = new FIZZDeleteRoomAckP();
            protoRes.MergeFrom(stream);
            try
            {
                responseJson = new JSONClass();
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
                responseJson.Add("warning", ConvertWarningsToJson(protoRes.Warning));
            }
            catch (Exception e)
            {
                FIZZLogger.E(e);
            }
            return responseJson;
        }

        /// <summary>
        /// Create acknowledgement: adds the new roomID to the common fields.
        /// </summary>
        public static JSONClass ParseCreateRoomResponse(string base64ResStr)
        {
            JSONClass responseJson = null;
            CodedInputStream stream = GetInputStream(base64ResStr);
            FIZZCreateRoomAckP protoRes = new FIZZCreateRoomAckP();
            protoRes.MergeFrom(stream);
            try
            {
                responseJson = new JSONClass();
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
                responseJson.Add("roomID", new JSONData(protoRes.RoomId));
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
                responseJson.Add("warning", ConvertWarningsToJson(protoRes.Warning));
            }
            catch (Exception e)
            {
                FIZZLogger.E(e);
            }
            return responseJson;
        }

        /// <summary>
        /// UserInRoom is a single record, so usersInRoom is an object here and not an array as in
        /// ParseJoinRoomResponse. It uses the short user shape, and a missing record gives an empty
        /// object.
        /// </summary>
        public static JSONClass ParseUpdateJoinRoomRequestResponse(string base64ResStr)
        {
            JSONClass responseJson = null;
            CodedInputStream stream = GetInputStream(base64ResStr);
            FIZZUpdateUserRoomRequestAckP protoRes = new FIZZUpdateUserRoomRequestAckP();
            protoRes.MergeFrom(stream);
            try
            {
                responseJson = new JSONClass();
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
                responseJson.Add("warning", ConvertWarningsToJson(protoRes.Warning));
                responseJson.Add("usersInRoom", ConvertUserRoomAckToJson(protoRes.UserInRoom));
            }
            catch (Exception e)
            {
                FIZZLogger.E(e);
            }
            return responseJson;
        }

        /// <summary>
        /// Copies only the error, status and warning fields from the fetch acknowledgement.
        /// </summary>
        public static JSONClass ParseFetchJoinRoomRequestsResponse(string base64ResStr)
        {
            JSONClass responseJson = null;
            CodedInputStream stream = GetInputStream(base64ResStr);
            FIZZFetchJoinRoomAckP protoRes = new FIZZFetchJoinRoomAckP();
            protoRes.MergeFrom(stream);
            try
            {
                responseJson = new JSONClass();
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("warning", ConvertWarningsToJson(protoRes.Warning));
            }
            catch (Exception e)
            {
                FIZZLogger.E(e);
            }
            return responseJson;
        }

        /// <summary>
        /// Acknowledgement for updating a pending join request, with the common fields only.
        /// </summary>
        public static JSONClass ParseUpdatePendingJoinRoomRequestResponse(string base64ResStr)
        {
            JSONClass responseJson = null;
            CodedInputStream stream = GetInputStream(base64ResStr);
            FIZZUpdateJoinRoomAckP protoRes = new FIZZUpdateJoinRoomAckP();
            protoRes.MergeFrom(stream);
            try
            {
                responseJson = new JSONClass();
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
                responseJson.Add("warning", ConvertWarningsToJson(protoRes.Warning));
            }
            catch (Exception e)
            {
                FIZZLogger.E(e);
            }
            return responseJson;
        }

        /// <summary>
        /// Join event. Unlike the acknowledgements it writes no status key. It nests the room, the
        /// list of users in short form and, when set, the inviting user's profile.
        /// </summary>
        public static JSONClass OnJoinRoom(string base64ResStr)
        {
            JSONClass responseJson = null;
            CodedInputStream stream = GetInputStream(base64ResStr);
            FIZZOnJoinRoomP protoRes = new FIZZOnJoinRoomP();
            protoRes.MergeFrom(stream);
            try
            {
                responseJson = new JSONClass();
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
                // Room is not null-checked here. ConvertRoomAckToJson catches the resulting
                // exception itself and returns an empty object, so a missing room yields an empty
                // room object.
                responseJson.Add("room", ConvertRoomAckToJson(protoRes.Room));
                responseJson.Add("warning", ConvertWarningsToJson(protoRes.Warning));
                responseJson.Add("usersInRoom", ConvertUsersInRoomAckToJson(protoRes.UsersInRoom));
                // When the message has no inviter, invitedBy is left out entirely rather than
                // written as null.
                if (protoRes.InvitedBy != null)
                {
                    responseJson.Add("invitedBy", FIZZProfileResponseParserP.ConvertUserProfileAckToJson(protoRes.InvitedBy));
                }
            }
            catch (Exception e)
            {
                FIZZLogger.E(e);
            }
            return responseJson;
        }

        /// <summary>
        /// Deletion event that carries the removed room's ID with the common fields.
        /// </summary>
        public static JSONClass OnRoomDeleted(string base64ResStr)
        {
            JSONClass responseJson = null;
            CodedInputStream stream = GetInputStream(base64ResStr);
            FIZZOnRoomDeletedP protoRes = new FIZZOnRoomDeletedP();
            protoRes.MergeFrom(stream);
            try
            {
                responseJson = new JSONClass();
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
                responseJson.Add("roomID", new JSONData(protoRes.RoomID));
                responseJson.Add("warning", ConvertWarningsToJson(protoRes.Warning));
            }
            catch (Exception e)
            {
                FIZZLogger.E(e);
            }
            return responseJson;
        }

        /// <summary>
        /// Join-request event. Here errorCode is written as the enum's name through ToString,
        /// unlike the other methods, so consumers must read it as text. Source is also written as a
        /// name.
        /// </summary>
        public static JSONClass OnJoinRoomRequest(string base64ResStr)
        {
            JSONClass responseJson = null;
            CodedInputStream stream = GetInputStream(base64ResStr);
            FIZZOnJoinRoomRequestP protoRes = new FIZZOnJoinRoomRequestP();
            protoRes.MergeFrom(stream);
            try
            {
                responseJson = new JSONClass();
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("errorCode", new JSONData(protoRes.ErrorCode.ToString()));
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("source", new JSONData(protoRes.Source.ToString()));
                responseJson.Add("warning", ConvertWarningsToJson(protoRes.Warning));
                // Requests are flattened with the full room converter, one object per request in
                // message order.
                responseJson.Add("requests", ConvertRoomsAckToJson(protoRes.Requests));
            }
            catch (Exception e)
            {
                FIZZLogger.E(e);
            }
            return responseJson;
        }
    
        /// <summary>
        /// Membership update event. usersInRoom here is a single full room object, not a list, and
        /// the client timestamp is copied last.
        /// </summary>
        public static JSONClass OnUpdateUserRoomRequest(string base64ResStr)
        {
            JSONClass responseJson = null;
            CodedInputStream stream = GetInputStream(base64ResStr);
            FIZZOnUpdateUserRoomRequestP protoRes = new FIZZOnUpdateUserRoomRequestP();
            protoRes.MergeFrom(stream);
            try
            {
                responseJson = new JSONClass();
                responseJson.Add("errorMsg", new JSONData(protoRes.ErrorMsg));
                responseJson.Add("status", new JSONData(protoRes.Status.ToString()));
                responseJson.Add("errorCode", new JSONData((int)protoRes.ErrorCode));
                responseJson.Add("warning", ConvertWarningsToJson(protoRes.Warning));
                responseJson.Add("usersInRoom", ConvertRoomAckToJson(protoRes.UserInRoom));
                // The timestamp is added without a JSONData wrapper, unlike the other value
                // fields, so it depends on FIZZJSON converting the value to a node.
                responseJson.Add("client_updated_timestamp", protoRes.ClientUpdatedTimestamp);
            }
            catch (Exception e)
            {
                FIZZLogger.E(e);
            }
            return responseJson;
        }

    }
}
