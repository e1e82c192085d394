/*
 * Restyles the five main-menu bottom buttons so one appears selected, and shows either the chat
 * object or its alternative depending on a server flag. The selected button is found by comparing
 * the selection's integer value with each button's array position.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BottomBar : MonoBehaviour
{  
  #region Public Variables
	public Button deckButton, battleButton, chestButton, rankButton, fizzButton;
    public GameObject fizzImageGObj;
    public GameObject fizzAlternativeGObj;
	#endregion

  #region MonoBehaviours Methods
	public void Awake()
	{
		DG.Tweening.DOTween.Init();
	}
  #endregion

  #region Public Methods
	public void changeImage(MainMenuSceneManager.BottomSelectionType selection)
	{
		string dir = "ui-unity/MainMenu/";

		// Array order sets the mapping: a selection value of 0 selects chestButton and 2 selects
		// battleButton. A value outside 0–4 leaves every button unselected.
		Button[] buttons = new Button[5] { chestButton, deckButton, battleButton, rankButton, fizzButton };
		float active = 1f;
		float passive = 0.8f;
		
		for (int i = 0; i < buttons.Length; i++)
		{
			Button button = buttons[i];
			Image image = button.GetComponent<Image>();
			string name = dir + "btm-btn";
			float s = passive;
			float off = -64;
			bool isSelected = false;
			RectTransform rec = button.GetComponent<RectTransform>();
			if ((int)selection == i)
			{
				isSelected = true;
				name = name + "-active";
				s = active;
				off = -17;
			}
			// The child at index 1 is shown only on the selected button, so each button needs at
			// least two children.
			button.transform.GetChild(1).gameObject.SetActive(isSelected);

			DG.Tweening.ShortcutExtensions.DOScale(button.transform, new Vector3(s, s, s), 0.2f);
			DG.Tweening.ShortcutExtensions46.DOAnchorPos(rec, new Vector2(rec.anchoredPosition.x, off), 0.1f);

			M3Utils.Instance.SetImageSprite(image, name);
		}
        fizzImageGObj.SetActive(ServerConfigurableValues.Instance.IsChatEnabled);
        fizzAlternativeGObj.SetActive(!ServerConfigurableValues.Instance.IsChatEnabled);
    }
  #endregion
}
