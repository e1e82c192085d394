/*
 * Holds inspector-assigned references to the popup's six screen containers and the texts, input
 * field and image inside them, which LinkDevicePopupController reads and writes.
 */
using ObvaTix;
using UnityEngine;
using UnityEngine.UI;

public class LinkDevicePopupReferences : MonoBehaviour
{
	#region -References-
	public GameObject DeviceSelectionContainer;
	public Text DeviceSelectionContainerDescriptionText;
	public Text DeviceSelectionContainerHeadingText;
	public Text DeviceSelectionContainerOldDeviceButtonText;
	public Text DeviceSelectionContainerNewDeviceButtonText;

	public GameObject PlatformSelectionContainer;
	public Text PlatformSelectionContainerHeadingText;
	public Text PlatformSelectionContainerCurrentDeviceButtonText;
	public Text PlatformSelectionContainerOtherDeviceButtonText;

	public GameObject MessageContainer;
	public Text MessageContainerHeadingText;
	public Text MessageContainerDescriptionText;
	public Text MessageContainerOKText;

	public GameObject GeneratePinContainer;
	public Text GeneratePinContainerDescriptionText;
	public Text GeneratePinContainerCodeText;
	public Text GeneratePinContainerCodeValidText;
	public Text GeneratePinContainerRemainingTimeText;
	public Text GeneratePinContainerWarningText;

	public GameObject VerifyPinContainer;
	public Text VerifyPinContainerHeadingText;
	/// <summary>
	/// The event handlers compare its text length with PIN_LENGTH, both for tinting and for
	/// submitting.
	/// </summary>
	public InputField VerifyPinContainerPinInputField;
	public Image VerifyPinContainerValidPinImage;

	public GameObject LinkConfirmationContainer;
	public Text LinkConfirmationContainerHeading;
	public Text LinkConfirmationContainerUserLevel;
	public Text LinkConfirmationContainerCancelButtonText;
	public Text LinkConfirmationContainerConfirmButtonText;  

	/// <summary>
	/// Tracks the container currently shown; the controller's navigation hides it before showing
	/// another and then replaces it.
	/// </summary>
	[HideInInspector] public GameObject ActiveContainer;
	/// <summary>
	/// The controller shows or hides this according to navigation depth; like ActiveContainer, it
	/// is hidden from the inspector.
	/// </summary>
	[HideInInspector] public Button BackButton;
	#endregion

}
