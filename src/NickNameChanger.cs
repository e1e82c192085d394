/*
 * Lets the player change their nickname. Show opens the on-screen keyboard, and Update waits for
 * it to finish. The entered text is then validated and sent to the web API. On success the new
 * nick is pushed to the battle panel, the stored user profile and the FIZZ chat profile. A loading
 * view covers the request, and an alert reports success or failure. The keyboard field is the only
 * state kept between frames.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PELRERO;
using PELRERO.Requests;

public class NickNameChanger : MonoBehaviour {

    private TouchScreenKeyboard keyboard;

    public void Show(){
        gameObject.SetActive (true);
        keyboard = TouchScreenKeyboard.Open ("", TouchScreenKeyboardType.Default);
    }
    private void Update() {
        if (keyboard != null) {
            // Acts only once the keyboard reports done and is no longer active. Nulling the
            // keyboard afterwards stops the same input from being handled again on the next frame.
            if (keyboard.done && !keyboard.active) {
                Debug.Log ("User input is: " + keyboard.text);
                UpdateNickName (keyboard.text);
                keyboard = null;
                gameObject.SetActive (false);

            }
        }
    }

    public void UpdateNickName(string newNick){
        // An invalid nick stops here and sends no request. Only a bad length produces an alert,
        // and ValidateNick shows it.
        if (ValidateNick (newNick)) {
            LoadingView.GetLoadingView().StartLoading("Changing nick ..");
            WebAPIManager.UpdateNick (newNick, delegate(Dictionary<string, object> updateNickResponse) {
                // The loading view is hidden first, whatever the response holds.
                LoadingView.GetLoadingView().HideLoading();
                if (APIResponseManager.IsValidResponse (updateNickResponse)) {
                    FindObjectOfType<BattlePanel> ().UpdateUserName (newNick);
                    UserProfile userProfile = APIResponseManager.ParseUserProfileResponse (updateNickResponse);
                    UserProfile.SetUserProfile (userProfile);
                    AlertPopup alertPopup = null;
                    // alertPopup is declared before it is assigned so that both delegates can
                    // destroy the popup they belong to.
                    alertPopup = AlertPopup.GetAlertPopup (M3Utils.Instance.GetMainCanvasContainer (), "Success!", "Nick updated successfully.", "OK", delegate {
                        alertPopup.HideAndDestroy ();
                    }, delegate {
                        alertPopup.HideAndDestroy ();
                    });
                    alertPopup.Show ();
                    // The chat nick is changed only after the server has accepted the new nick.
                    UpdateFizzNick (newNick);
                } else {
                    AlertPopup alertPopup = null;
                    alertPopup = AlertPopup.GetAlertPopup (M3Utils.Instance.GetMainCanvasContainer (), "Oops!", "Something went wrong, please try again later", "OK", delegate {
                        alertPopup.HideAndDestroy ();
                    }, delegate {
                        alertPopup.HideAndDestroy ();
                    });
                    alertPopup.Show ();
                }
            });
        }
    }

    private void UpdateFizzNick(string nick){
        // Does nothing when FIZZ is not connected, and a failed update is only logged.
        if (FIZZ.IsConnected ()) {
            var updateProfileRequest = FIZZ.CreateUpdateProfileNickRequest (nick);
            FIZZ.ProcessUpdateProfileRequest (updateProfileRequest, delegate(FIZZUpdateProfileRequest request, FIZZError error) {
                if (error != null) {
                    Debug.Log (error.ErrorMessage);
                }
            });
        }
    }

    private bool ValidateNick(string newNick){
        UserProfile userProfile = UserProfile.GetUserProfile ();
        // A nick that is unchanged or empty is rejected silently, with no alert.
        if (newNick == userProfile.Nick || newNick.Equals(string.Empty)) {
            return false;
        }

        // Both limits are inclusive: "abc" (3 characters) passes, while 2 or 13 characters fail.
        if (newNick.Length < 3 || newNick.Length > 12) {
            AlertPopup alertPopup = null;
            alertPopup = AlertPopup.GetAlertPopup (M3Utils.Instance.GetMainCanvasContainer (), "Inalvid Name!", "Nick name should be 3 to 12 characters long.", "OK", delegate {
                alertPopup.HideAndDestroy ();
            }, delegate {
                alertPopup.HideAndDestroy ();
            }); 
            alertPopup.Show ();
            return false;
        }
        return true;
    }
}
