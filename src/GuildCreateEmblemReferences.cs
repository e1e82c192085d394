/*
 * Holds the three emblem image layers and both arrow buttons for the picker.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuildCreateEmblemReferences : MonoBehaviour 
{
	public Image emblem;
    public Image emblemOuter;
    public Image emblemInner;

    public GameObject rightBtn;
	public GameObject leftBtn;
}
