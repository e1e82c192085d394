/*
 * Shows a popup that offers guest play or login under a given user name. Each press is forwarded
 * to a callback the caller supplies through SetCallbacks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LoginPopup : BasePopup{
    public Text usernameText;
    private Action _onGuestCallback;
    private Action _onLoginAsUserCallback;

    /// <summary>
    /// Creates the popup through BasePopup.Create and sets its label. Callbacks are not set here
    /// and must be passed separately through SetCallbacks.
    /// </summary>
    public static LoginPopup GetLoginPopup(string userName, GameObject parent){
        LoginPopup popup = (LoginPopup)LoginPopup.Create ("LoginPopup", parent);
        popup.usernameText.text = "Login as "+userName;
        return popup;
    }

    public void SetCallbacks(Action onGuestCallback, Action onLoginAsUserCallback){
        _onGuestCallback = onGuestCallback;
        _onLoginAsUserCallback = onLoginAsUserCallback;
    }

    public void OnGuestPressed(){
        // A press before SetCallbacks, or with a null callback, does nothing.
        if (_onGuestCallback != null) {
            _onGuestCallback ();
        }
    }

    public void OnLoginAsUserPressed(){
        if (_onLoginAsUserCallback != null) {
            _onLoginAsUserCallback ();
        }
    }
}
