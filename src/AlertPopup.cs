using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Alert with a title, a message and one button (OK) or two (yes and no), plus a close button. The
/// button handlers only call the callbacks given to GetAlertPopup; a button without a callback
/// closes the alert itself. Callers close it in their callbacks with HideAndDestroy.
/// </summary>
public class AlertPopup : BasePopup {
    public Text titleText;
    public Text messageText;
    public Text okButtonText;
    public Text noButtonText;
    public GameObject noButton;
    public GameObject closeButton;

    private Action _onOkCallback;
    private Action _onNoCallback;
    private Action _onCloseCallback;

    /// <summary>
    /// One-button alert. closeCallback runs for the close button, which shows only when
    /// showCloseButton is true, and for OnCloseButtonPressed called from code.
    /// </summary>
    public static AlertPopup GetAlertPopup(GameObject parent, string title, string message, string okText, Action okCallback, Action closeCallback = null, bool showCloseButton = true) {
        AlertPopup popup = (AlertPopup)AlertPopup.Create ("AlertPopup", parent);
        popup.SetTexts (title, message, okText);
        popup.noButton.SetActive (false);
        popup.closeButton.SetActive (showCloseButton);
        popup._onOkCallback = okCallback;
        popup._onCloseCallback = closeCallback;
        return popup;
    }

    /// <summary>
    /// Two-button alert: yes and no, each with its own callback, and the close callback as in the
    /// one-button alert.
    /// </summary>
    public static AlertPopup GetAlertPopup(GameObject parent, string title, string message, string yesText, string noText, Action yesCallback, Action noCallback, Action closeCallback, bool showCloseButton = true) {
        AlertPopup popup = (AlertPopup)AlertPopup.Create ("AlertPopup", parent);
        popup.SetTexts (title, message, yesText);
        popup.noButtonText.text = noText;
        popup.noButton.SetActive (true);
        popup.closeButton.SetActive (showCloseButton);
        popup._onOkCallback = yesCallback;
        popup._onNoCallback = noCallback;
        popup._onCloseCallback = closeCallback;
        return popup;
    }

    /// <summary>
    /// The alert for a lost connection; its only way out, OK or close, runs callback.
    /// </summary>
    public static AlertPopup ShowUnableToConnectError(GameObject parent, Action callback) {
        return GetAlertPopup (parent, "Unable to Connect", "Please check your internet connection and try again.", "OK", callback, callback, false);
    }

    public void OnOkButtonPressed() {
        callOrClose (_onOkCallback);
    }

    public void OnNoButtonPressed() {
        callOrClose (_onNoCallback);
    }

    public void OnCloseButtonPressed() {
        callOrClose (_onCloseCallback);
    }

    private void SetTexts(string title, string message, string okText) {
        titleText.text = title;
        messageText.text = message;
        okButtonText.text = okText;
    }

    private void callOrClose(Action callback) {
        if (callback != null) {
            callback ();
        } else {
            HideAndDestroy ();
        }
    }
}
