/*
 * Selects the original or the translated text of a chat message.
 */
namespace PELRERO.FIZZEnum
{
	public enum FIZZChatMessageTranslationTextState
	{
		ChatMessageTranslationTextStateOriginal,
		ChatMessageTranslationTextStateTranslated
	}
}
