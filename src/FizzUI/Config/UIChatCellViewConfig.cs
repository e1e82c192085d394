using System;
using UnityEngine;
using UnityEngine.UI;

namespace FizzUI.Config
{
	/// <summary>The look of a chat row: its background and its message and time labels.</summary>
	[Serializable]
	public class UIChatCellViewConfig
	{
		public UIImageConfig backgroundImageConfig = new UIImageConfig();
		public UITextConfig messageLabelConfig = new UITextConfig();
		public UITextConfig timeLabelConfig = new UITextConfig();
	}

	[Serializable]
	public class UIImageConfig
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	[Serializable]
	public class UITextConfig
	{
		public Color color = Color.black;
		public int fontSize = 14;
	}
}

namespace FizzUI
{
	/// <summary>Applies a look to a chat row's parts.</summary>
	public static class UIConfigExtensions
	{
		public static void UpdateConfiguration(this Image image, Config.UIImageConfig config)
		{
			image.color = config.color;
			if (config.sprite != null)
				image.sprite = config.sprite;
		}

		public static void UpdateConfiguration(this Text text, Config.UITextConfig config)
		{
			text.color = config.color;
			text.fontSize = config.fontSize;
		}
	}

	/// <summary>Helpers of the chat screen.</summary>
	public static class Utils
	{
		/// <summary>The local time of a unix time stamp in seconds or milliseconds; the epoch for an empty one.</summary>
		public static DateTime GetDateTimeFromUnixTime(string unixTimeStamp)
		{
			long stamp;
			long.TryParse(unixTimeStamp, out stamp);
			DateTimeOffset time = stamp > 100000000000L ? DateTimeOffset.FromUnixTimeMilliseconds(stamp) : DateTimeOffset.FromUnixTimeSeconds(stamp);
			return time.LocalDateTime;
		}
	}
}
