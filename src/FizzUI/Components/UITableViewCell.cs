using UnityEngine;

namespace FizzUI.Components
{
	/// <summary>Base of the rows of the chat screen's lists.</summary>
	public class UITableViewCell : MonoBehaviour
	{
	}
}
