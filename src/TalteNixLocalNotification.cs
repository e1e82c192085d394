using System;
using Unity.Notifications.Android;

/// <summary>
/// One local notification to schedule: shown after the given seconds with a title and a message.
/// </summary>
public class TalteNixLocalNotification
{
	private readonly int fireAfterSeconds;
	private readonly string title;
	private readonly string message;

	public TalteNixLocalNotification(int fireAfterSeconds, string title, string message)
	{
		this.fireAfterSeconds = fireAfterSeconds;
		this.title = title;
		this.message = message;
	}

	public LocalNotificationController.NotificationType NotificationType { get; set; }

	/// <summary>
	/// Hands the notification to the device, on the given channel, to fire fireAfterSeconds from now.
	/// </summary>
	public void Schedule(string channelId)
	{
		AndroidNotificationCenter.SendNotification(new AndroidNotification(title, message, DateTime.Now.AddSeconds(fireAfterSeconds)), channelId);
	}
}
