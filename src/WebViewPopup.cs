using System;
using UnityEngine;

/// <summary>
/// A web page (help, news) in a popup over the menu. Showing web pages is issue E.
/// </summary>
public class WebViewPopup : BasePopup {

    public static WebViewPopup GetWebViewPopup(GameObject parent, string url) {
        throw new NotImplementedException("issue E");
    }

    public void SetCloseCallback(Action closeCallback) {
        throw new NotImplementedException("issue E");
    }
}
