using UnityEngine;

/// <summary>
/// Holds the hero the purchase card popup currently shows.
/// </summary>
public class PurchaseCardEvent : MonoBehaviour
{
	public int heroId;

	public int HeroId
	{
		get { return heroId; }
		set { heroId = value; }
	}
}
