using UnityEngine;

/// <summary>
/// Base of the game's popups. A popup is the prefab "Prefabs/&lt;name&gt;", whose root carries the
/// popup's component, instantiated under a parent; Show activates it, and HideAndDestroy or
/// DestroyPopup removes it.
/// </summary>
public class BasePopup : MonoBehaviour {

    const string PREFABS_PATH = "Prefabs/";

    /// <summary>
    /// Instantiates the prefab under parent, active or not as the prefab was saved, and fills its
    /// localized labels.
    /// </summary>
    public static BasePopup Create(string prefabName, GameObject parent) {
        GameObject prefab = Resources.Load<GameObject>(PREFABS_PATH + prefabName);
        GameObject popupObject = Instantiate(prefab, parent.transform, false);
        popupObject.name = prefabName;

        BasePopup popup = popupObject.GetComponent<BasePopup>();
        popup.SetLocalizedData();
        return popup;
    }

    public void Show() {
        gameObject.SetActive(true);
    }

    public void HideAndDestroy() {
        gameObject.SetActive(false);
        DestroyPopup();
    }

    public void DestroyPopup() {
        Destroy(gameObject);
    }

    /// <summary>
    /// Sets the popup's texts in the player's language; popups whose texts come from the prefab
    /// leave it empty.
    /// </summary>
    protected virtual void SetLocalizedData() {
    }
}
