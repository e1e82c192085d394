using ObvaTix;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A game tip shown over the menu while the battle scene loads; each showing picks a tip other
/// than the last one.
/// </summary>
public class LoadingTips : MonoBehaviour {
    public GameObject tipsPanel;
    public Text tipText;

    static LoadingTips _instance;

    public static LoadingTips Instance() {
        if (_instance == null) {
            _instance = FindObjectOfType<LoadingTips>();
        }
        return _instance;
    }

    void Awake() {
        _instance = this;
    }

    void OnDestroy() {
        if (_instance == this) {
            _instance = null;
        }
    }

    public void Show() {
        tipText.text = LoadingTipUtils.GetNextLoadingTip();
        tipsPanel.SetActive(true);
    }

    public void Hide() {
        tipsPanel.SetActive(false);
    }
}
