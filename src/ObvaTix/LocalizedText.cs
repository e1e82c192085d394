/*
 * On Start, replaces the attached Text's content with the localized string it names as a key, and
 * does nothing without a Text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ObvaTix
{
    public class LocalizedText : MonoBehaviour
    {
        protected void Start()
        {
            Text thisTextComponent = this.GetComponent<Text>();
            if (thisTextComponent != null)
            {
                thisTextComponent.text = LocalizationManager.Instance.GetString(thisTextComponent.text);
            }
        }
    }
}
