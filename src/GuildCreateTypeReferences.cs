/*
 * Holds the guild type label and both arrow buttons for the type picker.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuildCreateTypeReferences : MonoBehaviour 
{
	public Text type;
	public GameObject rightBtn;
	public GameObject leftBtn;
}
