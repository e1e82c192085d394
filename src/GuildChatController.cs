/*
 * Loads a guild chat panel prefab, places it in a parent and binds its chat view to a room looked
 * up by id. Show, Hide and Destroy act on the panel, and Populate rebinds the view to the room of
 * the current profile's guild.
 */
using UnityEngine;
using UnityEngine.UI;
using PELRERO;

public class GuildChatController : MonoBehaviour
{
	FizzUI.Components.UIChatView chatView;

	public static GuildChatController Create(Transform parent, string guildFizzRoomId) {
		GameObject panel = Instantiate(Resources.Load("Prefabs/GuildChatView")) as GameObject;
		panel.transform.SetParent(parent, true);
		panel.transform.localScale = Vector3.one * 2;

		// UI Anchor and Position
		RectTransform panelRect = panel.GetComponent<RectTransform>();
		panelRect.anchorMin = new Vector2(0.5f, 0.5f);
		panelRect.anchorMax = new Vector2(0.5f, 0.5f);
		panelRect.anchoredPosition = new Vector3(0, 51, 0);
		panelRect.sizeDelta = new Vector2(590, 870);

		// chatView is only assigned here, so Populate does nothing on a controller not made by
		// Create.
		GuildChatController guildChat = panel.AddComponent<GuildChatController>();
		guildChat.chatView = panel.GetComponent<FizzUI.Components.UIChatView>();
		guildChat.chatView.EnableFetchHistory = true;
		guildChat.chatView.EnableActionMessages = true;
		FIZZRoom room = FIZZ.GetRoom(guildFizzRoomId);
		// An unknown room id leaves the view without data until Populate finds a room.
		if (room != null) {
			guildChat.chatView.SetData(room);
		}

		return guildChat;
	}

	public void Show() {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}

	public void Destroy() {
		// The GameObject argument selects Unity's static Object.Destroy, not this parameterless
		// method.
		Destroy(gameObject);
	}

	public void Populate() {
		if (chatView != null) {
			GuildData data = UserProfile.GetUserProfile().Guild;
			if (data != null) {
				// This uses the profile's guild room id, which may differ from the id given to
				// Create.
				FIZZRoom room = FIZZ.GetRoom(data.FizzRoomId);
				if (room != null) {
					chatView.SetData(room);
				}
			}
		}
	}
}
