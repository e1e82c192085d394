using UnityEngine;

/// <summary>
/// The settings popup opened from the battle panel: it opens the nickname change and the device link.
/// </summary>
public class SettingsPopup : BasePopup
{
	public NickNameChanger nickNameChanger;

	public static SettingsPopup GetSettingsPopup(GameObject parent)
	{
		return (SettingsPopup)BasePopup.Create("SettingsPopup", parent);
	}

	public void OnNickNamePressed()
	{
		nickNameChanger.Show();
	}

	public void OnLinkDevicePressed()
	{
		LinkDevicePopupController.GetLinkDevicePopup(M3Utils.Instance.GetMainCanvasContainer()).Show();
	}

	public void OnClosePressed()
	{
		HideAndDestroy();
	}
}
