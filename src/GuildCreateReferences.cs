/*
 * Links the create popup's labels, cost text, both action buttons and emblem image for
 * GuildCreateView.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuildCreateReferences : MonoBehaviour 
{
	public Text title;
    public Text guildName;
	public Text description;
	public Text requiredTrophies;
	public Text clanType;
    public Text cost;
    public GameObject UpdateBtn;
    public GameObject CreateBtn;
    public Image emblem;
}
