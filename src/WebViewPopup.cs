using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A web page (help, news) in a popup over the menu; closing it calls back whoever opened it.
/// </summary>
public class WebViewPopup : BasePopup {

    public Text urlText;

    private Action _closeCallback;

    public static WebViewPopup GetWebViewPopup(GameObject parent, string url) {
        WebViewPopup popup = (WebViewPopup)WebViewPopup.Create("WebViewPopup", parent);
        popup.urlText.text = url;
        return popup;
    }

    public void SetCloseCallback(Action closeCallback) {
        _closeCallback = closeCallback;
    }

    public void OnClosePressed() {
        HideAndDestroy();
        if (_closeCallback != null) {
            _closeCallback();
        }
    }
}
