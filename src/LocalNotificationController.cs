using UnityEngine;

/// <summary>
/// Schedules the game's local notifications (chest reminders among them).
/// </summary>
public class LocalNotificationController : MonoBehaviour
{
	/// <summary>
	/// Seconds after which a reminder about a chest left waiting is shown: one day.
	/// </summary>
	public const int FORGOT_OPEN_NOTIFICATION_TIME = 24 * 60 * 60;

	public enum NotificationType
	{
		Default,
		ForgotToOpen
	}
}
