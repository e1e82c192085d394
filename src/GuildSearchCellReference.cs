/*
 * Takes every member from GuildCellReference and declares none of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuildSearchCellReference : GuildCellReference
{
		
}
