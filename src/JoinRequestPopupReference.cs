using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector links for the join requests popup: the note shown when there are none.
/// </summary>
public class JoinRequestPopupReference : MonoBehaviour
{
	public Text noRequests;
}
