using System;
using UnityEngine;

/// <summary>
/// The settings popup opened from the battle panel (nickname change, device link and the like).
/// </summary>
public class SettingsPopup : BasePopup
{
	public static SettingsPopup GetSettingsPopup(GameObject parent)
	{
		throw new NotImplementedException("issue E");
	}
}
