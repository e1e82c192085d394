// Stands in for Unity's mobile notifications package on Android (Unity.Notifications.Android): the
// device shows nothing; each notification sent is recorded in Scheduled and printed as a
// "[notification]" line with its title, text and seconds until it fires.
using System;
using System.Collections.Generic;
using EngineStandIn;

namespace Unity.Notifications.Android
{
	public enum Importance { None, Low, Default, High }

	public partial class AndroidNotificationChannel
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public Importance Importance { get; set; }

		public AndroidNotificationChannel(string id, string name, string description, Importance importance)
		{
			Id = id; Name = name; Description = description; Importance = importance;
		}
	}

	public partial struct AndroidNotification
	{
		public string Title { get; set; }
		public string Text { get; set; }
		public DateTime FireTime { get; set; }

		public AndroidNotification(string title, string text, DateTime fireTime)
		{
			Title = title; Text = text; FireTime = fireTime;
		}
	}

	public static partial class AndroidNotificationCenter
	{
		/// <summary>The stand-in's record: the notifications sent and not cancelled.</summary>
		public static readonly List<AndroidNotification> Scheduled = new List<AndroidNotification>();

		public static void RegisterNotificationChannel(AndroidNotificationChannel channel) { }

		public static int SendNotification(AndroidNotification notification, string channelId)
		{
			Scheduled.Add(notification);
			Player.Output("[notification] " + notification.Title + ": " + notification.Text + " (in " + Math.Round((notification.FireTime - DateTime.Now).TotalSeconds) + " s)");
			return Scheduled.Count;
		}

		public static void CancelAllScheduledNotifications() { Scheduled.Clear(); }
	}
}
