using System.Collections.Generic;
using Unity.Notifications.Android;
using UnityEngine;

/// <summary>
/// Schedules the game's local notifications (chest reminders among them) while the game is in the
/// background, and cancels them when the player is back.
/// </summary>
public class LocalNotificationController : MonoBehaviour
{
	/// <summary>
	/// Seconds after which a reminder about a chest left waiting is shown: one day.
	/// </summary>
	public const int FORGOT_OPEN_NOTIFICATION_TIME = 24 * 60 * 60;
	const string CHANNEL_ID = "chests";

	public enum NotificationType
	{
		Default,
		ForgotToOpen
	}

	void Awake()
	{
		AndroidNotificationCenter.RegisterNotificationChannel(new AndroidNotificationChannel(CHANNEL_ID, "Chests", "Chest reminders", Importance.Default));
		AndroidNotificationCenter.CancelAllScheduledNotifications();
	}

	/// <summary>
	/// Going to the background schedules the reminders from the chests' state now; coming back
	/// cancels them.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		AndroidNotificationCenter.CancelAllScheduledNotifications();
		if (paused)
		{
			List<TalteNixLocalNotification> notifications = new List<TalteNixLocalNotification>();
			notifications.AddRange(ChestsManager.CreateChestsNotifications());
			notifications.AddRange(FreeChestController.CreateFreeChestNotifications());
			notifications.AddRange(StarChestController.CreateStarChestNotifications());
			foreach (TalteNixLocalNotification notification in notifications)
			{
				notification.Schedule(CHANNEL_ID);
			}
		}
	}
}
