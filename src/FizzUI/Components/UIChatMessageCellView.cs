/*
 * Builds a chat row in code and fills its message label from a chat action: the sender's nick,
 * then the message text, or for a custom action its data after the friendly battle prefix.
 */
using PELRERO.Actions;
using UnityEngine;
using UnityEngine.UI;

namespace FizzUI.Components
{
	/// <summary>A chat row showing who sent an action and what it says, with its time (a readable
	/// custom action without its prefix).</summary>
	public class UIChatMessageCellView : UIChatCellView
	{
		public static UIChatMessageCellView Create(Transform parent)
		{
			GameObject row = new GameObject("ChatCell");
			row.transform.SetParent(parent, false);
			Image background = row.AddComponent<Image>();
			GameObject message = new GameObject("ChatCellMessage");
			message.transform.SetParent(row.transform, false);
			GameObject time = new GameObject("ChatCellTime");
			time.transform.SetParent(row.transform, false);
			UIChatMessageCellView cell = row.AddComponent<UIChatMessageCellView>();
			cell.backgroundImage = background;
			cell.messageLabel = message.AddComponent<TextWithEmoji>();
			cell.timeLabel = time.AddComponent<Text>();
			return cell;
		}

		public override void SetData(FIZZAction model)
		{
			base.SetData(model);
			// A model that is not a chat message is cast to FIZZCustomAction. UIChatView adds a
			// row only for actions that pass IsShown, whose custom actions start with
			// MESSAGE_PREFIX, so Substring has that much text to cut.
			string text = model is FIZZChatMessageAction ? ((FIZZChatMessageAction)model).Message : ((FIZZCustomAction)model).Data.Substring(M3FriendlyBattleController.MESSAGE_PREFIX.Length);
			messageLabel.text = model.Nick + ": " + text;
		}
	}
}
