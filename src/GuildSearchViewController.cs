/*
 * Empty MonoBehaviour with only an explicit parameterless constructor.
 */
using UnityEngine;

public class GuildSearchViewController : MonoBehaviour
{

		public GuildSearchViewController ()
		{
		}
}
