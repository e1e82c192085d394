using System;
using UnityEngine;

/// <summary>
/// The details of one hero card, from which the card is upgraded.
/// </summary>
public class CardDetailPopup : BasePopup
{
	public static CardDetailPopup GetCardDetailPopup(GameObject parent, MetaHero metaHero)
	{
		throw new NotImplementedException("issue F");
	}

	public void OnUpgradePressed()
	{
		throw new NotImplementedException("issue F");
	}
}
