/*
 * Forwards a click from this object to the assigned cell's click handler.
 */
using UnityEngine;

public class GuildCellEvent : MonoBehaviour
{
		public GuildSearchCell searchCell;

		public void GuildSearchCellClicked(){
			searchCell.GuildSearchCellClicked ();
		}
}
