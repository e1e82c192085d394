using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector links for the join requests button: the count on its badge.
/// </summary>
public class JoinRequestReference : MonoBehaviour
{
	public Text notificationCount;
}
