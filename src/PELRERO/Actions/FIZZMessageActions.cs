using FIZZJSON;
using PELRERO.FIZZEnum;
using PELRERO.Utils;

namespace PELRERO.Actions
{
	/// <summary>A text message a player sent to a room; its text is the extension field "message".</summary>
	public class FIZZChatMessageAction : FIZZActionImpl
	{
		public string Message { get; internal set; }

		internal FIZZChatMessageAction(int internalFizzId, JSONClass actionDict, JSONClass extDict) : base(internalFizzId)
		{
			Init(actionDict, extDict);
			string message;
			FIZZUtil.ParseKey<string>(m_extensionFields, "message", out message, ClassName);
			Message = message;
		}

		/// <summary>A message of this user's, to be sent to a room.</summary>
		internal FIZZChatMessageAction(int internalFizzId, string message, string roomId) : base(internalFizzId)
		{
			Init(GetActionDefaultProperties(roomId, internalFizzId), null);
			SetSelfActionDefaultProperties(FIZZActionType.ActionChatMessage);
			m_isSelfAction = true;
			Message = message;
		}

		public override JSONClass ActionDictionary()
		{
			JSONClass dict = base.ActionDictionary();
			dict["extensions"][0]["fields"].Add("message", Message);
			return dict;
		}

		internal FIZZError Validate()
		{
			return ValidateActionRequest();
		}
	}

	/// <summary>A custom action: a string the game sends to a room (its commands and readable messages),
	/// kept in the extension field "data".</summary>
	public class FIZZCustomAction : FIZZActionImpl
	{
		public string Data { get; internal set; }

		internal FIZZCustomAction(int internalFizzId, JSONClass actionDict, JSONClass extDict) : base(internalFizzId)
		{
			Init(actionDict, extDict);
			string data;
			FIZZUtil.ParseKey<string>(m_extensionFields, "data", out data, ClassName);
			Data = data;
		}

		internal FIZZCustomAction(int internalFizzId, string data, string roomId) : base(internalFizzId)
		{
			Init(GetActionDefaultProperties(roomId, internalFizzId), null);
			SetSelfActionDefaultProperties(FIZZActionType.ActionCustom);
			m_isSelfAction = true;
			Data = data;
		}

		public override JSONClass ActionDictionary()
		{
			JSONClass dict = base.ActionDictionary();
			dict["extensions"][0]["fields"].Add("data", Data);
			return dict;
		}

		internal FIZZError Validate()
		{
			return ValidateActionRequest();
		}
	}
}
