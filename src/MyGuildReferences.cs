/*
 * Holds public references to the Text, Image, GameObject, scroller and ScrollRect objects of a
 * guild view, so other code can reach them directly. It has no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

public class MyGuildReferences : MonoBehaviour
{
	public Text guildName;
	public Text membersCount;
	public Text trophies;
	public Text guildType;
	public Text description;
	public Text guildTag;
	public Text requiredTophies;
	public MyGuildScroll scroll;
	public GameObject join;
	public GameObject delete;
	public GameObject leave;
	public GameObject request;
	public GameObject friendlyBattleGuild;
	public Image emblem;
	public Image emblemOuter;
	public Image emblemInner;
	public GameObject settingsBtn;
	public GameObject joindRequestsBtn;
	public ScrollRect scrollRect;
	public GameObject leaveDeleteOptions;
	public GameObject leaveDelteSubMenu;
	
	

}
