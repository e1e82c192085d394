using System.Collections.Generic;
using PELRERO.Actions;
using PELRERO.FIZZEnum;

namespace PELRERO.Requests
{
	/// <summary>A request to make a room of the given type with the given users; Room is the room made.</summary>
	public class FIZZCreateRoomRequest
	{
		public FIZZRoomType RoomType { get; internal set; }
		public List<string> UserIds { get; internal set; }
		public FIZZRoom Room { get; internal set; }
	}

	/// <summary>A request to send an action to its room.</summary>
	public class FIZZActionRequest
	{
		public FIZZActionImpl Action { get; internal set; }
	}

	/// <summary>A request to change the user's chat profile (its nick).</summary>
	public class FIZZUpdateProfileRequest
	{
		public string Nick { get; internal set; }
	}
}
