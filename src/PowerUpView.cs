/*
 * Shows a power-up turn counter for one player in battle. It polls that player's attack or defense
 * modifier turn count every half second, fades the view in while the count is above zero and fades
 * it out when the count drops to zero. Setup waits until player two exists and its values are
 * synced, then binds to player one or two by the parent's name and hides the view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class PowerUpView : MonoBehaviour {

    public PowerUpIconType powerUpType;
    
    [SerializeField]
    private Text countTextLbl;
    private PowerUpIcon icon;

    private BattleField battleField;
    private BattleUser player;

    private bool isShown;

    private CanvasGroup canvasGroup;
	// Use this for initialization
	void Awake () {

        canvasGroup = GetComponent<CanvasGroup>();
        // The group starts invisible, so the first enable fades it in.
        canvasGroup.DOFade(0f, 0f);
        battleField = GameObject.FindGameObjectWithTag("BattleField").GetComponent<BattleField>();
        countTextLbl = transform.GetComponentInChildren<Text>();
        icon = transform.GetComponentInChildren<PowerUpIcon>();
        StartCoroutine(RegisterWithPlayer());
	}

    IEnumerator RegisterWithPlayer()
    {
        yield return new WaitWhile(() => battleField.player2 == null);

        yield return new WaitWhile(() => battleField.player2.ValuesSyncedOverNet == false);

        // A parent name starting with "P1" binds player one; any other name binds player two.
        if (transform.parent.name.StartsWith("P1"))
        {
            player = battleField.player1;
        }
        else
        {
            player = battleField.player2;
        }

        // The view is hidden before polling begins; from then on, KeepAnEye alone activates it.
        gameObject.SetActive(false);
        isShown = false;
        InvokeRepeating("KeepAnEye", 0.1f, 0.5f);
        yield return null;
    }

    void OnEnable()
    {
        // Each activation fades the group in from its current alpha over 0.5 s.
        canvasGroup.DOFade(1f, 0.5f);
    }

    void ShowIcon(int count)
    {
        if (!isShown)
        {
            isShown = true;
            // A fade-out still running ends first (hides and stops the icon), so this shows it again.
            canvasGroup.DOKill(true);
            gameObject.SetActive(true);
            icon.StartAnimation();
        }
        
        // The count text is refreshed on every poll while shown, not only on the first show.
        countTextLbl.text = count.ToString();

    }

    void HideIcon()
    {
        if (isShown)
        {
            isShown = false;
            // The object is deactivated and the icon stopped only after the 0.5 s fade ends.
            canvasGroup.DOFade(0f, 0.5f).OnComplete(() => {
                gameObject.SetActive(false);
                icon.StopAnimation();
            });

        }

        // The count text is reset to "0" on every poll at zero or below.
        countTextLbl.text = "0";

    }

    void KeepAnEye()
    {
        int modifierCount;
        if (powerUpType == PowerUpIconType.Attack)
        {
            modifierCount = player.attackModifierTurnCount;
        }
        else if (powerUpType == PowerUpIconType.Defense)
        {
            modifierCount = player.defenseModifierTurnCount;
        }
        else
        {
            // Other power-up types always read 0, so they stay hidden.
            modifierCount = 0;
        }

        if (modifierCount > 0)
        {
            ShowIcon(modifierCount);
        }
        else
        {
            HideIcon();
        }
    }
}
