/*
 * Forwards a UI event to the assigned controller's SearchGuild method.
 */
using UnityEngine;

public class GuildSearchEvent : MonoBehaviour
{
		public GuildSearchController controller;

		public void SearchGuild ()
		{
				controller.SearchGuild ();
		}
}
