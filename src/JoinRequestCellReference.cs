using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector links for one join request row.
/// </summary>
public class JoinRequestCellReference : MonoBehaviour
{
	public Text memberName;
	public Text trophies;
	public Image emblem;
}
