using System.Collections.Generic;
using PELRERO;
using PELRERO.Actions;
using PELRERO.Events;
using PELRERO.Requests;
using UnityEngine;
using UnityEngine.UI;

namespace FizzUI.Components
{
	/// <summary>
	/// Shows a room's messages, one row each, oldest first, and sends what the player types in its
	/// input. Messages sent to the room by anyone, the player too, come in through FIZZEvents while
	/// the view is enabled; when it is enabled again, it shows the room's messages as they stand.
	/// EnableFetchHistory fetches the room's earlier messages when it is shown first;
	/// EnableActionMessages shows the room's readable custom actions too (those
	/// M3FriendlyBattleController.SendReadableMessageViaFizz sends), never the controller's commands.
	/// </summary>
	public class UIChatView : MonoBehaviour
	{
		public bool EnableFetchHistory;
		public bool EnableActionMessages;

		public InputField messageInput;
		public Transform messageContainer;

		FIZZRoom _room;
		readonly List<UIChatCellView> _cells = new List<UIChatCellView>();

		public FIZZRoom Room
		{
			get { return _room; }
		}

		void Start()
		{
			messageInput.onEndEdit.AddListener(OnMessageEntered);
		}

		void OnEnable()
		{
			FIZZEvents.OnChatMessageAction += OnChatMessageAction;
			FIZZEvents.OnCustomAction += OnCustomAction;
			if (_room != null)
				Reload();
		}

		void OnDisable()
		{
			FIZZEvents.OnChatMessageAction -= OnChatMessageAction;
			FIZZEvents.OnCustomAction -= OnCustomAction;
		}

		public void SetData(FIZZRoom room)
		{
			_room = room;
			Reload();
			if (EnableFetchHistory && !room.IsHistoryFetched)
			{
				FIZZ.FetchActionHistory(room, delegate(FIZZRoom r, FIZZError error)
				{
					if (error != null)
						Debug.Log(error.ErrorMessage);
					else if (r == _room)
						Reload();
				});
			}
		}

		void Reload()
		{
			foreach (UIChatCellView cell in _cells)
				Destroy(cell.gameObject);
			_cells.Clear();
			foreach (FIZZAction action in _room.Actions)
				if (IsShown(action))
					AddCell(action);
		}

		bool IsShown(FIZZAction action)
		{
			return action is FIZZChatMessageAction || (EnableActionMessages && action is FIZZCustomAction && ((FIZZCustomAction)action).Data.StartsWith(M3FriendlyBattleController.MESSAGE_PREFIX));
		}

		void AddCell(FIZZAction action)
		{
			UIChatMessageCellView cell = UIChatMessageCellView.Create(messageContainer);
			cell.SetData(action);
			_cells.Add(cell);
		}

		void OnChatMessageAction(FIZZChatMessageAction action)
		{
			OnAction(action);
		}

		void OnCustomAction(FIZZCustomAction action)
		{
			OnAction(action);
		}

		void OnAction(FIZZAction action)
		{
			if (_room != null && action.RoomId == _room.RoomId && IsShown(action))
				AddCell(action);
		}

		/// <summary>The typed text goes to the room as a chat message; the input is cleared.</summary>
		void OnMessageEntered(string text)
		{
			if (_room == null || string.IsNullOrEmpty(text.Trim()))
				return;
			messageInput.text = string.Empty;
			FIZZActionRequest request;
			FIZZChatMessageAction model;
			FIZZError error = FIZZ.CreateChatMessageSendRequest(text, _room.RoomId, out request, out model);
			if (error != null)
			{
				Debug.Log(error.ErrorMessage);
				return;
			}
			FIZZ.ProcessChatMessageSendRequest(request, delegate(FIZZActionRequest r, FIZZChatMessageAction m, FIZZError e)
			{
				if (e != null)
					Debug.Log(e.ErrorMessage);
			});
		}
	}
}
