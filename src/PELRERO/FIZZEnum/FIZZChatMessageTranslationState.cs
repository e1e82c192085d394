/*
 * Translation progress of a chat message: not translated, translating, translated or error.
 */
namespace PELRERO.FIZZEnum
{
	public enum FIZZChatMessageTranslationState
	{
		ChatMessageTranslationStateNotTranslated,
		ChatMessageTranslationStateTranslating,
		ChatMessageTranslationStateTranslated,
		ChatMessageTranslationStateTranslationError
	}
}
