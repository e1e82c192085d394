using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene's wait screens: the loading panel, a status line over a button (for example to stop
/// searching for an opponent), and the full-screen transition shown while the next scene loads.
/// </summary>
public class LoadingView : MonoBehaviour {
    public GameObject loadingPanel;
    public Text statusText;
    public GameObject transitionPanel;

    /// <summary>
    /// Runs when the loading panel's button is pressed; HideLoading clears it.
    /// </summary>
    public Action buttonCallback;

    static LoadingView _instance;

    public static LoadingView GetLoadingView() {
        if (_instance == null) {
            _instance = FindObjectOfType<LoadingView>();
        }
        return _instance;
    }

    void Awake() {
        _instance = this;
        // Nothing is loading when the scene opens.
        loadingPanel.SetActive(false);
    }

    void OnDestroy() {
        if (_instance == this) {
            _instance = null;
        }
    }

    public void StartLoading(string status = "Loading...") {
        statusText.text = status;
        loadingPanel.SetActive(true);
    }

    public void UpdateStatus(string status) {
        statusText.text = status;
    }

    public void HideLoading() {
        loadingPanel.SetActive(false);
        buttonCallback = null;
    }

    public void ShowTransition() {
        transitionPanel.SetActive(true);
    }

    public void HideTransition() {
        transitionPanel.SetActive(false);
    }

    public void OnButtonPressed() {
        if (buttonCallback != null) {
            buttonCallback();
        }
    }
}
