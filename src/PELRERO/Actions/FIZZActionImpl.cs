using System;
using PELRERO.FIZZEnum;
using PELRERO.Managers;
using FIZZJSON;
using PELRERO.Utils;

namespace PELRERO.Actions
{
	/// <summary>
	/// Every message sent, emoji used and event hosted on the platform will be modelled as an action 
	/// This class needs to be inherited to create a new kind of action.
	/// The specific inherited classes will have their own structure and so every time we add a new kind of action we'll need to add a new FizzAction class to represent it.
	/// When we read actions from a file we will need to parse the actions into FIZZAction objects.
	/// </summary>
	public class FIZZActionImpl : FIZZAction
	{
		///<summary>
		/// Type of the action.
		///</summary>
		///
		protected FIZZActionType m_actionType;
		///<summary>
		/// value for key nick.
		///</summary>
		protected string m_nick;

		///<summary>
		/// value for key timestamp.
		///</summary>
		protected string m_unixTimeStamp;

		///<summary>
		/// value for key roomID.
		///</summary>
		protected string m_roomId;

		///<summary>
		/// value for key id.
		///</summary>
		protected string m_userId;

		///<summary>
		/// value for key fizz_user_id.
		///</summary>
		protected string m_fizzUserId;

		///<summary>
		/// value for key client_action_id.
		///</summary>
		protected string m_clientActionId;

		///<summary>
		/// value for key action_id.
		///</summary>
		protected string m_actionId;

		///<summary>
		/// value for key is_self.
		///</summary>
		protected bool m_isSelfAction;

		///<summary>
		/// Delivery state of action.
		/// </summary>
		protected FIZZActionState m_deliveryState;
		/// <summary>
		/// The m_extension fields.
		/// </summary>
		protected JSONClass m_extensionFields;
		/// <summary>
		/// m_extensionFields parsed from JSON string got from DB
		/// </summary>
		protected JSONClass m_DBExtensionFields;

		/// <summary>
		/// Protected so that only concrete action subclasses can be created; they are expected to
		/// call Init or UpdateWithModel to fill the fields.
		/// </summary>
		protected FIZZActionImpl(int pInternalFizzId) : base(pInternalFizzId)
		{
		}

		// ---------------------------------------
		// Properties
		// ---------------------------------------
		#region Properties

		/// Type of the action
		public override FIZZActionType ActionType { 
			get {
				return this.m_actionType;
			}
			internal set {
				this.m_actionType = value;
			}
		}

		public override string Nick { 
			get {
				return this.m_nick;
			}
			internal set {
				this.m_nick = value;
			}
		}

		public override string UnixTimeStamp { 
			get {
				return this.m_unixTimeStamp;
			}
			internal set {
				this.m_unixTimeStamp = value;
			}
		}

		public override string RoomId {
			get {
				return this.m_roomId;
			}
			internal set {
				this.m_roomId = value;
			}
		}

		public override string UserId {
			get {
				return this.m_userId;
			}
			internal set {
				this.m_userId = value;
			}
		}

		public override string FizzUserId {
			get {
				return this.m_fizzUserId;
			}
			internal set {
				this.m_fizzUserId = value;
			}
		}

		public override string ClientActionId {
			get {
				return this.m_clientActionId;
			}
			internal set {
				this.m_clientActionId = value;
			}
		}

		public override string ActionId {
			get {
				return this.m_actionId;
			}
			internal set {
				this.m_actionId = value;
			}
		}

		public override bool IsSelfAction {
			get {
				return this.m_isSelfAction;
			}
			internal set {
				this.m_isSelfAction = value;
			}
		}

		public override PELRERO.FIZZEnum.FIZZActionState DeliveryState {
			get {
				return this.m_deliveryState;
			}
			internal set {
				this.m_deliveryState = value;
			}
		}

		public override JSONClass ExtensionFields {
			get {
				return this.m_extensionFields;
			}
			internal set {
				this.m_extensionFields = value;
			}
		}
		#endregion
		// End properties
		// ---------------------------------------

		public override JSONClass ToJson ()
		{
			// The keys written here ("actionId", "user_id", "isSelfAction") are not the keys
			// Update reads ("id", and "action_id" under the extension dictionary), so this output
			// cannot be passed back into Update as actionDict.
			JSONClass jsonDict = base.ToJson ();
			jsonDict.Add ("actionId", m_actionId);
			jsonDict.Add ("action_type_id", new JSONData((int)m_actionType));
			jsonDict.Add ("nick", m_nick);
			jsonDict.Add ("timestamp", m_unixTimeStamp);
			jsonDict.Add ("roomID", m_roomId);
			jsonDict.Add ("user_id", m_userId);
			jsonDict.Add ("fizz_user_id", m_fizzUserId);
			jsonDict.Add ("isSelfAction", new JSONData(m_isSelfAction));
			// The read flag is always written as 0, whatever the action's real state.
			jsonDict.Add ("isRead", new JSONData(0));
			jsonDict.Add ("action_state", new JSONData((int)m_deliveryState));
			jsonDict.Add("client_action_id", m_clientActionId);
			return jsonDict;
		}

		///<summary>
		/// Initialize FizzActionImpl with actions values from the element-tag
		/// </summary>
		protected void Init(JSONClass actionDict, JSONClass extDict) 
		{
			Update(actionDict, extDict);
		}

		///<summary>
		/// Initialize FizzActionImpl with actions values from the element-tag
		/// </summary>
		protected void Update(JSONClass actionDict, JSONClass extDict)
		{
			try {
				// Each ParseKey writes straight into its field, so a key missing from the input
				// can overwrite a value left by an earlier call to Update.
				FIZZUtil.ParseKey<string>(actionDict, "nick", out m_nick, ClassName);
				FIZZUtil.ParseKey<string>(actionDict, "roomID", out m_roomId, ClassName);
				FIZZUtil.ParseKey<string>(actionDict, "id", out m_userId, ClassName);
				FIZZUtil.ParseKey<string>(actionDict, "fizz_user_id", out m_fizzUserId, ClassName);

				// By default FIZZActionState set as Action state publiched
				m_deliveryState = FIZZActionState.ActionStatePublished;

				// A missing timestamp becomes an empty string instead of null, so later string
				// work on UnixTimeStamp does not hit a null.
				FIZZUtil.ParseKey<string>(actionDict, "timestamp", out m_unixTimeStamp, ClassName);
				if (m_unixTimeStamp == null) {
					m_unixTimeStamp = string.Empty; // use empty string if unixtimestamp is null
				}

				// Action type, ids and extension fields are read only when extDict is given;
				// otherwise they keep whatever values they held before.
				if (extDict != null) {
					// Backup when ExtensionDict is available
					FIZZUtil.ParseCustomTypeKey<FIZZActionType>(extDict, "id", out m_actionType, ClassName);
					FIZZUtil.ParseKey<string>(extDict, "action_id", out m_actionId, ClassName);
					FIZZUtil.ParseKey<string>(extDict, "client_action_id", out m_clientActionId, ClassName);
					FIZZUtil.ParseKey<JSONClass>(extDict, "fields", out m_extensionFields, ClassName);
					FIZZUtil.ParseKey<JSONClass>(extDict, "db_fields", out m_DBExtensionFields, ClassName);
				}

				// if DBextension fields available then preference given to that
				if (m_DBExtensionFields != null) {
					// Stored data holds is_self as an int, and only 1 counts as true; 0, 2 or a
					// missing key all give false.
					int isSelf = 0;
					FIZZUtil.ParseKey<int>(m_DBExtensionFields, "is_self", out isSelf, ClassName);
					m_isSelfAction = isSelf == 1;
					int state = 0;
					FIZZUtil.ParseKey<int>(m_DBExtensionFields, "action_state", out state, ClassName);
					// The stored int is cast to FIZZActionState as it stands, so a number outside
					// the enum still passes through.
					m_deliveryState = (FIZZActionState)state;
				} else if (GetFizzManager().GetUserId() != null) {
					// If m_userId was not parsed this line throws, and the catch below only logs
					// it, leaving IsSelfAction unchanged.
					m_isSelfAction = this.m_userId.Equals (GetFizzManager().GetUserId ());
				}
			} catch (Exception e) {
				// Any failure during parsing is logged and swallowed, so the action can be left
				// partly filled with no error shown to the caller.
				FIZZLogger.E(e);
			}
			
		}

		public override String ToString ()
		{
			return string.Format ("[FIZZAction: extentionId={0}, clientActionId={1}, nick={2}, unixTimeStamp={3}, roomId={4}, userId={5}, fizzUserId={6}, actionId={7}, isSelfAction={8}, state={9}]", m_actionType, m_clientActionId, m_nick, m_unixTimeStamp, m_roomId, m_userId, m_fizzUserId, m_actionId, m_isSelfAction, m_deliveryState);
		}

		/// <summary>
		/// Copies every field except DeliveryState and ExtensionFields, which keep their current
		/// values.
		/// </summary>
		protected void UpdateWithModel(FIZZAction action)
		{
			try {
				m_nick = action.Nick;
				m_roomId = action.RoomId;
				m_userId = action.UserId;
				m_fizzUserId = action.FizzUserId;
				m_unixTimeStamp = action.UnixTimeStamp;
				m_actionType = action.ActionType;
				m_actionId = action.ActionId;
				m_clientActionId = action.ClientActionId;
				m_isSelfAction = action.IsSelfAction;
			} catch (Exception e) {
				FIZZLogger.E(e);
			}
			
		}

		/// <summary>
		///  Contains default properties required for sending any action i.e userId,nick,fizzId,roomId etc
		/// </summary>
		/// <returns>The action default properties.</returns>
		protected static JSONClass GetActionDefaultProperties(string roomId, int internalFizzId)
		{
			JSONClass jsonDict = new JSONClass ();
			try {
				// The sender fields come from the manager of the user named by internalFizzId; if
				// that lookup fails, the error is logged and an empty or partial dictionary is
				// returned.
				FIZZManager fizzManager = FIZZUserManager.Instance.GetFizzManagerForUser(internalFizzId);
				jsonDict.Add ("id", fizzManager.GetUserId ());
				jsonDict.Add ("nick", fizzManager.GetUserProfile().Nick);
				jsonDict.Add ("fizz_user_id", fizzManager.GetFizzProfile().FizzId);
				jsonDict.Add ("roomID", roomId);
				// The key is "unixTimeStamp", but Update reads "timestamp".
				jsonDict.Add ("unixTimeStamp", FIZZUtil.getCurrentTimestamp());
			} catch (Exception e) {
				FIZZLogger.E(e);
			}
			return jsonDict;
		}
		
		/// <summary>
		/// Prepares a new outgoing action: it has no server id until published, and it starts as
		/// pending.
		/// </summary>
		protected void SetSelfActionDefaultProperties(FIZZActionType actionType)
		{
			// Reset all actionId back to null
			m_actionId = null;
			this.m_actionType = actionType;
			// The current timestamp is used as the client action id, so two actions created in the
			// same clock tick get the same id.
			this.m_clientActionId = FIZZUtil.getCurrentTimestamp ();
			this.m_deliveryState = FIZZActionState.ActionStatePending;
		}

		/// <summary>
		/// To dictionary
		/// </summary>
		/// <returns>To dictionary.</returns>
		public virtual JSONClass ActionDictionary ()
		{
			JSONClass actionDictionary = new JSONClass ();
			try {
			actionDictionary.Add ("roomID", m_roomId);

			JSONClass extensionDictionary = new JSONClass ();
			// The type and client id go into a one-element "extensions" list, the same shape
			// Update reads through extDict "id" and "client_action_id".
			extensionDictionary.Add ("id", new JSONData ((int)m_actionType));
			extensionDictionary.Add("client_action_id", m_clientActionId);

			JSONClass extensionFields = new JSONClass ();
			// "fields" is always sent as an empty object; subclasses that need their own fields
			// override this method.
			extensionDictionary.Add ("fields", extensionFields);

			JSONArray extensionsList = new JSONArray ();
			extensionsList.Add (extensionDictionary);
			actionDictionary.Add ("extensions", extensionsList);
			} catch (Exception e) {
				FIZZLogger.E(e);
			}
			return actionDictionary;
		}

		/// <summary>
		/// Validate send action request.
		/// In case any missing info that FIZZError object is returned which contains error info
		/// </summary>
		/// <returns>The action request.</returns>
		protected FIZZError ValidateActionRequest()
		{
			FIZZError error = null;
			// A room id is the only thing checked; null or empty gives an invalid-parameter error,
			// and any other value returns null, meaning valid.
			if (string.IsNullOrEmpty(m_roomId))
			{
				error = FIZZErrorImpl.Create (FIZZErrorCode.ErrorCodeInvalidParameterFormat, m_internalFizzId);
			}
			return error;
		}
	}
}
