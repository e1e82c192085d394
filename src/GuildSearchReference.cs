/*
 * Holds the search text, no-results label and scroll rect references.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuildSearchReference : MonoBehaviour
{
	public Text searchText;
	public Text noSearchResults;
	public ScrollRect scrollRect;
}
