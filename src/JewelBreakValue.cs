using System;
using UnityEngine;

/// <summary>
/// The damage number that rises from a broken jewel; shown only when the battle's scoring gave the
/// jewel an attack value.
/// </summary>
public class JewelBreakValue : MonoBehaviour
{
	public static void createJewelBreakText(string value, Transform parent, Vector3 position, Color color)
	{
		throw new NotImplementedException("issue J");
	}
}
