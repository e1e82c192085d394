/*
 * Empty component attached to the guild info popup; it holds no fields.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;

public class GuildInfoReference : MonoBehaviour 
{

}
