/*
 * Holds the trophy label and both arrow buttons for the trophy picker.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuildCreateTrophiesReferences : MonoBehaviour 
{
	public Text trophies;
	public GameObject rightBtn;
	public GameObject leftBtn;
}
