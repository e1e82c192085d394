/*
 * Converts one room action between a JSON payload and a flat record with one property per column.
 * Create reads the keys every action shares, then BindWithActionType hands the same JSON and
 * object to one binder per action type, which fills only that type's columns. Several types share
 * the Id and ActionExtensionNick columns but read them from different JSON keys. ToJson writes the
 * record back in a nested shape: room and sender keys at the root, a one-element extensions array,
 * and under it "fields" and "db_fields". Both directions log any exception and return null rather
 * than throwing.
 */
using System;
using FIZZJSON;
using PELRERO.FIZZEnum;
using PELRERO.Utils;

namespace PELRERO.Database.Model
{
	class FIZZDBAction : FIZZDBObject
	{
		public FIZZDBAction() {}

		/// <summary>
		/// Create returns null whenever this parses as null, so every instance it returns has an
		/// action id.
		/// </summary>
		[PrimaryKey]
		public string ActionId { get; set; }
		/// <summary>
		/// The other user the action is about, read from kickedUserId, inviteUserId, rejectedUserId
		/// or moderatorId depending on type; ToJson writes it as fields.id, not as the root id.
		/// </summary>
		public string Id { get; set; }
		/// <summary>
		/// Read from action_type_id and written back as the extension's id.
		/// </summary>
		public int ActionExtensionTypeId { get; set; }
		public string Nick { get; set; }
		public string Timestamp { get; set; }
		public string RoomId { get; set; }
		/// <summary>
		/// Read from user_id but written by ToJson under the root key "id".
		/// </summary>
		public string ActionUserId { get; set; }
		public string FizzUserId { get; set; }
		/// <summary>
		/// Stored as int flags; ToJson places these three under db_fields as numbers.
		/// </summary>
		public int ActionIsSelf { get; set; }
		public int ActionIsRead { get; set; }
		public int ActionState { get; set; }
		public string ClientActionId { get; set; }
		public string UserTransLang { get; set; }
		public string TranslatedMsg { get; set; }
		public string Message { get; set; }
		public string UserLang { get; set; }
		public string ActionTranslateState { get; set; }
		public string ActionTranslateTextState { get; set; }
		public string ActionExtensionNick { get; set; }
		/// <summary>
		/// Only the join-room binder sets this, from joinMethod; ToJson emits it as fields.status,
		/// so other action types serialize 0.
		/// </summary>
		public int Status { get; set; }
		/// <summary>
		/// Password and Setting come from passwordUpdated and roomSettings, but ToJson writes them
		/// under password and setting.
		/// </summary>
		public string Password { get; set; }
		public string Setting { get; set; }
		public string Name { get; set; }
		public string UserLimit { get; set; }
		public string Avatar { get; set; }
		/// <summary>
		/// Create never assigns Role, Ids or FileUrl, so on freshly created objects ToJson writes
		/// them as empty strings.
		/// </summary>
		public string Role { get; set; }
		public string Ids { get; set; }
		public string FileUrl { get; set; }
		/// <summary>
		/// Only the custom action binder fills this; ToJson writes it on the extension object.
		/// </summary>
		public string Data { get; set; }

		/// <summary>
		/// Callers must null-check the result: any exception, including the one raised for a null
		/// action id, is logged and turns the return value into null. The type-specific binder runs
		/// only after all the common keys have been read.
		/// </summary>
		public static FIZZDBAction Create(JSONClass json, FIZZActionType actionType)
		{
			FIZZDBAction dbAction = new FIZZDBAction();
			try 
			{
				string key;
				int intKey;

				dbAction.ActionId = FIZZUtil.ParseKey<string>(json, "actionId", out key, dbAction.ClassName);
				// The explicit throw sends a null id through the same catch as a parse failure, so
				// the half-filled object is discarded.
				if(dbAction.ActionId == null) {
					throw new Exception("Action id is null");
				}
				dbAction.ActionExtensionTypeId = FIZZUtil.ParseKey<int>(json, "action_type_id", out intKey, dbAction.ClassName);
				dbAction.Nick = FIZZUtil.ParseKey<string>(json, "nick", out key, dbAction.ClassName);
				dbAction.Timestamp = FIZZUtil.ParseKey<string>(json, "timestamp", out key, dbAction.ClassName);
				dbAction.RoomId = FIZZUtil.ParseKey<string>(json, "roomID", out key, dbAction.ClassName);
				dbAction.ActionUserId = FIZZUtil.ParseKey<string>(json, "user_id", out key, dbAction.ClassName);
				dbAction.FizzUserId = FIZZUtil.ParseKey<string>(json, "fizz_user_id", out key, dbAction.ClassName);
				dbAction.ActionIsSelf = FIZZUtil.ParseKey<int>(json, "isSelfAction", out intKey, dbAction.ClassName);
				dbAction.ActionIsRead = FIZZUtil.ParseKey<int>(json, "isRead", out intKey, dbAction.ClassName);
				dbAction.ActionState = FIZZUtil.ParseKey<int>(json, "action_state", out intKey, dbAction.ClassName);
				dbAction.ClientActionId = FIZZUtil.ParseKey<string>(json, "client_action_id", out key, dbAction.ClassName);
				BindWithActionType(actionType, json, dbAction);
			}
			catch(Exception e)
			{
				FIZZLogger.E(e);
				dbAction = null;
			}
			return dbAction;
		}

		private static void BindWithActionType(FIZZActionType actionType, JSONClass json, FIZZDBAction dbAction)
		{
			// A type with no case here gets no binder, so only the common fields from Create are
			// set; a binder that throws makes Create return null.
			switch(actionType) 
			{
				case FIZZActionType.ActionCustom:
					BindCustomAction(json, dbAction);
					break;
				case FIZZActionType.ActionChatMessage:
					BindChatMessageAction(json, dbAction);
					break;
				// Server-generated and user-issued kicks read the same two keys into the same
				// columns.
				case FIZZActionType.ActionAppKickedUserServerGenerated:
					BindAppKickedUserServerGeneratedAction(json, dbAction);
					break;
				case FIZZActionType.ActionKickUser:
					BindKickUserAction(json, dbAction);
					break;
				case FIZZActionType.ActionRoomInvite:
					BindRoomInviteAction(json, dbAction);
					break;
				// Invite and cancel-invite share the inviteUserId and inviteUserNick keys.
				case FIZZActionType.ActionCancelRoomInvite:
					BindCancelRoomInviteAction(json, dbAction);
					break;
				case FIZZActionType.ActionAdminRejectedRequestServerGenerated:
					BindAdminRejectedRequestServerGeneratedAction(json, dbAction);
					break;
				case FIZZActionType.ActionJoinRoomServerGenerated:
					BindJoinRoomServerGeneratedAction(json, dbAction);
					break;
				case FIZZActionType.ActionRoomSettings:
					BindRoomSettingsAction(json, dbAction);
					break;
			}
		}

		private static void BindCustomAction(JSONClass json, FIZZDBAction dbAction)
		{
			string key;
			dbAction.Data = FIZZUtil.ParseKey<string>(json, "data", out key, dbAction.ClassName);
		}

		/// <summary>
		/// The translation columns are filled only for chat messages; other types leave them null,
		/// which ToJson turns into empty strings.
		/// </summary>
		private static void BindChatMessageAction(JSONClass json, FIZZDBAction dbAction)
		{
			string key;
			dbAction.Message = FIZZUtil.ParseKey<string>(json, "msg", out key, dbAction.ClassName);
			dbAction.UserLang = FIZZUtil.ParseKey<string>(json, "user_lang", out key, dbAction.ClassName);
			dbAction.TranslatedMsg = FIZZUtil.ParseKey<string>(json, "translated_Msg", out key, dbAction.ClassName);
			dbAction.UserTransLang = FIZZUtil.ParseKey<string>(json, "transLang", out key, dbAction.ClassName);
			dbAction.ActionTranslateState = FIZZUtil.ParseKey<string>(json, "translationState", out key, dbAction.ClassName);
			dbAction.ActionTranslateTextState = FIZZUtil.ParseKey<string>(json, "translationTextState", out key, dbAction.ClassName);
		}

		private static void BindAppKickedUserServerGeneratedAction(JSONClass json, FIZZDBAction dbAction)
		{
			string key;
			dbAction.Id = FIZZUtil.ParseKey<string>(json, "kickedUserId", out key, dbAction.ClassName);
			dbAction.ActionExtensionNick = FIZZUtil.ParseKey<string>(json, "kickedUserNick", out key, dbAction.ClassName);
		}

		private static void BindKickUserAction(JSONClass json, FIZZDBAction dbAction)
		{
			string key;
			dbAction.Id = FIZZUtil.ParseKey<string>(json, "kickedUserId", out key, dbAction.ClassName);
			dbAction.ActionExtensionNick = FIZZUtil.ParseKey<string>(json, "kickedUserNick", out key, dbAction.ClassName);
		}

		private static void BindRoomInviteAction(JSONClass json, FIZZDBAction dbAction)
		{
			string key;
			dbAction.Id = FIZZUtil.ParseKey<string>(json, "inviteUserId", out key, dbAction.ClassName);
			dbAction.ActionExtensionNick = FIZZUtil.ParseKey<string>(json, "inviteUserNick", out key, dbAction.ClassName);
		}

		private static void BindCancelRoomInviteAction(JSONClass json, FIZZDBAction dbAction)
		{
			string key;
			dbAction.Id = FIZZUtil.ParseKey<string>(json, "inviteUserId", out key, dbAction.ClassName);
			dbAction.ActionExtensionNick = FIZZUtil.ParseKey<string>(json, "inviteUserNick", out key, dbAction.ClassName);
		}

		private static void BindAdminRejectedRequestServerGeneratedAction(JSONClass json, FIZZDBAction dbAction)
		{
			string key;
			dbAction.Id = FIZZUtil.ParseKey<string>(json, "rejectedUserId", out key, dbAction.ClassName);
			dbAction.ActionExtensionNick = FIZZUtil.ParseKey<string>(json, "rejectedUserNick", out key, dbAction.ClassName);
		}

		/// <summary>
		/// Besides the moderator, this reads joinMethod as an int into Status, the only binder that
		/// sets an integer column.
		/// </summary>
		private static void BindJoinRoomServerGeneratedAction(JSONClass json, FIZZDBAction dbAction)
		{
			string key;
			int intKey;
			dbAction.Id = FIZZUtil.ParseKey<string>(json, "moderatorId", out key, dbAction.ClassName);
			dbAction.ActionExtensionNick = FIZZUtil.ParseKey<string>(json, "moderatorNick", out key, dbAction.ClassName);
			dbAction.Status = FIZZUtil.ParseKey<int>(json, "joinMethod", out intKey, dbAction.ClassName);
		}

		/// <summary>
		/// All five values are read as strings, including userLimit, and ToJson writes them back as
		/// strings.
		/// </summary>
		private static void BindRoomSettingsAction(JSONClass json, FIZZDBAction dbAction)
		{
			string key;
			dbAction.Password = FIZZUtil.ParseKey<string>(json, "passwordUpdated", out key, dbAction.ClassName);
			dbAction.Setting = FIZZUtil.ParseKey<string>(json, "roomSettings", out key, dbAction.ClassName); 
			dbAction.Name = FIZZUtil.ParseKey<string>(json, "name", out key, dbAction.ClassName);
			dbAction.UserLimit = FIZZUtil.ParseKey<string>(json, "userLimit", out key, dbAction.ClassName);
			dbAction.Avatar = FIZZUtil.ParseKey<string>(json, "avatar", out key, dbAction.ClassName);
		}

		/// <summary>
		/// Builds the nested layout and returns it, or returns null after logging if building
		/// throws. Null strings become empty strings and ints become numeric JSONData, so every key
		/// is written. Example: ActionExtensionTypeId 3, ActionId "a1" and Message null give
		/// extensions[0] with id 3 and action_id "a1", and fields.msg is "". Nick is written twice,
		/// once at the root and once in fields.
		/// </summary>
		public override JSONClass ToJson()
		{
			JSONClass root = new JSONClass();
			try
			{
				JSONArray extensions = new JSONArray();
				JSONClass extension = new JSONClass();
				JSONClass fields = new JSONClass();
				JSONClass dbFields = new JSONClass();
				
				root.Add("roomID", RoomId ?? string.Empty);
				root.Add("timestamp", Timestamp ?? string.Empty);
				root.Add("nick", Nick ?? string.Empty);
				root.Add("id", ActionUserId ?? string.Empty);
				root.Add("fizz_user_id", FizzUserId ?? string.Empty);
				root.Add("extensions", extensions);
				extensions.Add(extension);
				extension.Add("id", new JSONData(ActionExtensionTypeId));
				extension.Add("action_id", ActionId ?? string.Empty);
				extension.Add("data", Data ?? string.Empty);
				extension.Add("client_action_id", ClientActionId ?? string.Empty);
				extension.Add("fields", fields);
				extension.Add("db_fields", dbFields);
				fields.Add("id", Id ?? string.Empty); 
				fields.Add("nick", Nick ?? string.Empty);
				fields.Add("msg", Message ?? string.Empty);
				fields.Add("user_lang", UserLang ?? string.Empty);
				fields.Add("userRole", Role ?? string.Empty);
				fields.Add("ids", Ids ?? string.Empty);
				fields.Add("fileUrl", FileUrl ?? string.Empty);
				fields.Add("setting", Setting ?? string.Empty);
				fields.Add("userLimit", UserLimit ?? string.Empty);
				fields.Add("password", Password ?? string.Empty);
				fields.Add("name", Name ?? string.Empty);
				fields.Add("avatar", Avatar ?? string.Empty);
				fields.Add("status", new JSONData(Status));
				// db_fields collects the three int flags and the translation columns that only the
				// chat message binder fills.
				dbFields.Add("is_self", new JSONData(ActionIsSelf));
				dbFields.Add("is_read", new JSONData(ActionIsRead));
				dbFields.Add("action_state", new JSONData(ActionState));
				dbFields.Add("translationState", ActionTranslateState ?? string.Empty);
				dbFields.Add("translationTextState", ActionTranslateTextState ?? string.Empty);
				dbFields.Add("translated_Msg", TranslatedMsg ?? string.Empty);
				dbFields.Add("transLang", UserTransLang ?? string.Empty);
			}
			catch(Exception e)
			{
				FIZZLogger.E(e);
				root = null;
			}
			return root;
		}
	}
}
