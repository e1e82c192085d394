using FIZZJSON;
using PELRERO.FIZZEnum;
using PELRERO.Utils;

namespace PELRERO.Actions
{
	/// <summary>An action carrying one string in an extension field of its own name.</summary>
	public abstract class FIZZTextAction : FIZZActionImpl
	{
		protected string m_text;

		protected abstract string FieldName { get; }

		protected FIZZTextAction(int internalFizzId, JSONClass actionDict, JSONClass extDict) : base(internalFizzId)
		{
			Init(actionDict, extDict);
			FIZZUtil.ParseKey<string>(m_extensionFields, FieldName, out m_text, ClassName);
		}

		/// <summary>An action of this user's, to be sent to a room.</summary>
		protected FIZZTextAction(int internalFizzId, FIZZActionType type, string text, string roomId) : base(internalFizzId)
		{
			Init(GetActionDefaultProperties(roomId, internalFizzId), null);
			SetSelfActionDefaultProperties(type);
			m_isSelfAction = true;
			m_text = text;
		}

		public override JSONClass ActionDictionary()
		{
			JSONClass dict = base.ActionDictionary();
			dict["extensions"][0]["fields"].Add(FieldName, m_text);
			return dict;
		}

		internal FIZZError Validate()
		{
			return ValidateActionRequest();
		}
	}

	/// <summary>A text message a player sent to a room.</summary>
	public class FIZZChatMessageAction : FIZZTextAction
	{
		public string Message { get { return m_text; } }
		protected override string FieldName { get { return "message"; } }

		internal FIZZChatMessageAction(int internalFizzId, JSONClass actionDict, JSONClass extDict) : base(internalFizzId, actionDict, extDict) { }
		internal FIZZChatMessageAction(int internalFizzId, string message, string roomId) : base(internalFizzId, FIZZActionType.ActionChatMessage, message, roomId) { }
	}

	/// <summary>A custom action: a string the game sends to a room (its commands and readable messages).</summary>
	public class FIZZCustomAction : FIZZTextAction
	{
		public string Data { get { return m_text; } }
		protected override string FieldName { get { return "data"; } }

		internal FIZZCustomAction(int internalFizzId, JSONClass actionDict, JSONClass extDict) : base(internalFizzId, actionDict, extDict) { }
		internal FIZZCustomAction(int internalFizzId, string data, string roomId) : base(internalFizzId, FIZZActionType.ActionCustom, data, roomId) { }
	}
}
