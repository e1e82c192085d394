using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene references of the leaderboard popup: its scroll and the container its rows go in.
/// </summary>
public class LeaderboardPopupReferences : MonoBehaviour
{
	public ScrollRect scrollRect;
	public Transform rowsContainer;
}
