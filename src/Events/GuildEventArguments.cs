/*
 * Carries one room identifier string as event data, readable through guildFizzId.
 */
using System;

namespace Events 
{
	public class GuildEventArguments : EventArgs
	{
		private string _guildFizzId;

		public GuildEventArguments(string fizzRoomId)
		{

			_guildFizzId = fizzRoomId;
		}

		public string guildFizzId {
			get {
				return _guildFizzId;
			}
		}
	}
}
