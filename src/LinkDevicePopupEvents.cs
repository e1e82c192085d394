/*
 * Receives UI button and input-field callbacks for the link-device popup and forwards each one to
 * LinkDevicePopupController. Close, message OK and link cancel all destroy the popup, and back
 * pops one view. The PIN field is checked against PIN_LENGTH both to tint its indicator and to
 * decide whether to submit.
 */
using ObvaTix;
using UnityEngine;
using UnityEngine.UI;

public class LinkDevicePopupEvents : MonoBehaviour
{
	public LinkDevicePopupController linkDeviceController;

	#region -ButtonCallbacks-
	public void OnOldDevicePressed()
	{
		linkDeviceController.ShowPlatformSelection();
	}

	public void OnNewDevicePressed()
	{
		linkDeviceController.ShowVerifyPin();
	}

	public void OnClosePressed()
	{
		linkDeviceController.HideAndDestroy();
	}
	public void OnBackPressed()
	{
		linkDeviceController.PopView();
	}

	public void OnCurrentPlatformPressed()
	{
		linkDeviceController.ShowSamePlatformLinkingMessage();
	}

	public void OnOtherPlatformPressed()
	{
		linkDeviceController.ShowGeneratePin();
	}

	public void OnMesageOKPressed()
	{
		linkDeviceController.HideAndDestroy();
	}

	public void OnEditingEnded()
	{
		// Submits only at exactly PIN_LENGTH characters: with 12 it verifies, and with 11 or 13
		// nothing is sent.
		if (linkDeviceController.linkDevicePopupReferences.VerifyPinContainerPinInputField.text.Length == LinkDevicePopupController.PIN_LENGTH)
		{
			linkDeviceController.VerifyPinFromServer(linkDeviceController.linkDevicePopupReferences.VerifyPinContainerPinInputField.text);
		}
	}

	public void OnInputFieldValueChanged(string value)
	{
		// White by default and green only at the exact length; it is reapplied on every change, so
		// deleting a character turns it white again.
		Color validColor = new Color(1,1,1);
		if (linkDeviceController.linkDevicePopupReferences.VerifyPinContainerPinInputField.text.Length == LinkDevicePopupController.PIN_LENGTH)
		{
			validColor = new Color(0,1,0);
		}
		linkDeviceController.linkDevicePopupReferences.VerifyPinContainerValidPinImage.color = validColor;
	}

	public void OnLinkCancelPressed()
	{
		linkDeviceController.HideAndDestroy();
	}

	public void OnLinkConfirmationPressed()
	{
		// Sends the PIN stored by the earlier verification, so it relies on VerifyPinFromServer
		// having run.
		linkDeviceController.LinkUserStateAndRestart();
	}
	#endregion

}
