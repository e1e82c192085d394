/*
 * Drives a hero card's mana bar. Awake hides it at zero scale, and Start launches
 * SetupValuesFromCard, which after a delay finds the matching CardHero by object name, waits for
 * its skill and hero data, sets the faction sprites, registers for user updates, scales the bar in
 * and sets the first target fill. Each user update stores a new target percentage and marks it
 * dirty, and Update tweens the fill toward it. When the local player's bar reaches full, a glow
 * loops and, without auto-proc, a floating mana-full message repeats; a fill below full stops
 * both.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Events;
using System.Collections;
using System;

public class CardHeroManaView : MonoBehaviour
{
    public CardHero card;

    GameObject fillerGameObj;

    public Sprite bg;
    public Sprite bgGlow;

    public Sprite fireFiller;
    public Sprite earthFiller;
    public Sprite waterFiller;

    public Sprite fireIcon;
    public Sprite earthIcon;
    public Sprite waterIcon;

    GameObject manaFullObject;
    public Image fillerFg;
    public Image fillerBg;
    public Image fillerBgGlow;
    public Image factionIcon;
    public Text heroName;

    public Transform manaFullSpawnPosition;
    public GameObject manaFullSavedObject;
    /// <summary>
    /// Set at the end of SetupValuesFromCard; until then OnUserUpdate ignores updates, because card
    /// and the images are not yet assigned.
    /// </summary>
    bool ready = false;

    GameObject messagesCanvas;
    GameObject manaFullTextContainer;
    /// <summary>
    /// Starts true, so the glow begins only after a below-full fill has first set this to false.
    /// </summary>
    bool glowOn = true;
    float manaFinalPercentage;
    /// <summary>
    /// Update consumes this once per frame, so several updates within one frame give a single tween
    /// to the latest value.
    /// </summary>
    bool isDirty;
    bool nameShown = false;
    /// <summary>
    /// Zero scale keeps the bar hidden until showManaBar scales it to one.
    /// </summary>
    void Awake()
    {
        gameObject.transform.localScale = Vector3.zero;
    }
    void Start()
    {
        StartCoroutine(SetupValuesFromCard());
        messagesCanvas = GameObject.FindGameObjectWithTag("MessagesCanvas");
        manaFullTextContainer = GameObject.FindGameObjectWithTag("ManaFullTextContainer");
        EventManager.Instance.GameEndEventHandler += OnGameEnd;
    }

    void OnGameEnd(System.Object sender, EventArgs e)
    {
        if (manaFullObject != null)
        {
            manaFullObject.SetActive(false);
        }
    }

    IEnumerator SetupValuesFromCard()
    {
        // The lookups below assume the Filler and HeroName children and the matching brigade child
        // already exist; these waits give the scene time to build them.
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(1f);
        fillerGameObj = transform.FindChild("Filler").gameObject;
        heroName = fillerGameObj.transform.FindChild("HeroName").gameObject.GetComponent<Text>();
        
        // An object whose name starts with O belongs to the second brigade; the card is the child
        // of that brigade with the same name as this object, e.g. an object named O1 reads the
        // child O1 under the object tagged Brigade2.
        string tag = "Brigade1";
        if (gameObject.name.StartsWith("O"))
            tag = "Brigade2";

        GameObject brigade = GameObject.FindGameObjectWithTag(tag);
        card = brigade.transform.FindChild(gameObject.name).gameObject.GetComponent<CardHero>();
        // Waiting until primarySkill is set means initializeHero has run, so getManaPercentage can
        // read the skill later on.
        yield return new WaitWhile( () => {
            return card.primarySkill == null;
        });
        card.manaView = this;
        // Images are matched by exact object name; others are ignored, and a missing name leaves
        // its field as it was.
        Image[] imageComponents = fillerGameObj.gameObject.GetComponentsInChildren<Image>();
        foreach (Image itr in imageComponents)
        {
            if (itr.name == "ManaBarBg")
            {
                fillerBg = itr;
            }
            else if (itr.name == "ManaBarFill")
            {
                fillerFg = itr;
            }
            else if (itr.name == "ManaBarBgGlow")
            {
                fillerBgGlow = itr;
            }
            else if (itr.name == "FactionIcon")
            {
                factionIcon = itr;
            }
        }


        yield return new WaitWhile(() => {
            return card == null || card.metaHero == null;
        });
        Sprite banner = null;
        Sprite filler = null;
        // Only the three elemental types have sprites here; any other type sets the filler and the
        // icon to null.
        switch (card.jewelType)
        {
            case JewelType.Fire:
                filler = fireFiller;
                banner = fireIcon;
                break;       
            case JewelType.Earth:
                filler = earthFiller;
                banner = earthIcon;
                break;         
            case JewelType.Water:
                filler = waterFiller;
                banner = waterIcon;
                break;
        }
        fillerFg.sprite = filler;
        factionIcon.sprite = banner;
        fillerBg.sprite = bg;
        fillerBgGlow.sprite = bgGlow;

        fillerBgGlow.DOFade(0, 3);
        RegisterWithEventManager();
        // The name is cleared and made transparent at once, so it appears only through
        // showHeroName.
        heroName.text = String.Empty;
        heroName.DOFade(0, 0);
        ready = true;
        StartCoroutine(showManaBar());
        // Starting the fill at 0 and marking it dirty makes Update animate the bar from empty up
        // to the current mana.
        fillerFg.fillAmount = 0;
        manaFinalPercentage = card.getManaPercentage();
        isDirty = true;
        yield return null;
    }

    public IEnumerator showManaBar()
    {
        iTween.ScaleTo(gameObject, Vector3.one, 0.1f);
        yield return null;
    }

    public IEnumerator showHeroName()
    {
        // A call while the name is still showing returns at once, so repeated taps do not stack
        // fades and moves.
        if (nameShown)
        {
			yield return null;
        }
        else
        {
            nameShown = true;
            heroName.text = card.metaHero.Name;
            heroName.DOFade(1f, 1f);
            yield return new WaitForSeconds(1f);
            heroName.DOFade(0f, 2f);
            // The name slides 20 units outward, left for the local player and right for the
            // opponent, while it fades, then jumps back two seconds later so the next call starts
            // from the same spot.
            iTween.MoveBy(heroName.gameObject, new Vector3((card.playerType == PlayerType.Local) ? -20f : 20f, 0f,0f), 2f);
            yield return new WaitForSeconds(2f);
            iTween.MoveBy(heroName.gameObject, new Vector3((card.playerType == PlayerType.Local) ? 20f : -20f, 0f, 0f), 0f);
            nameShown = false;
		}
    }

    void RegisterWithEventManager()
    {
        EventManager.Instance.BattleUserUpdateEventHandler += OnUserUpdate;
    }
    void OnDisable()
    {
        if (EventManager.Instance != null)
        {
            EventManager.Instance.BattleUserUpdateEventHandler -= OnUserUpdate;
            EventManager.Instance.GameEndEventHandler -= OnGameEnd;
        }
        if (manaFullObject != null)
            {
                manaFullObject.SetActive(false);
            }
        StopCoroutine(manabarGlow());
        // Kills the tweens still running on these targets so none keep animating a disabled bar.
        transform.DOKill(false);
        fillerBg.DOKill(false);
        fillerBgGlow.DOKill(false);
        fillerFg.DOKill(false);
        if (manaFullObject != null)
        {
            manaFullObject.transform.DOKill(false);
        }
    }

    void OnUserUpdate(System.Object sender, System.EventArgs e)
    {
        if (!ready)
        {
            return;
        }

        manaFinalPercentage = card.getManaPercentage();
        isDirty = true;

    }

    void Update()
    {
        if (isDirty)
        {
            isDirty = false;
            // With a 0.4 s delay and a 0.3 s tween, the full or not-full decision runs only after
            // the fill lands, on the value actually reached.
            fillerFg.DOFillAmount(manaFinalPercentage, 0.3f).SetDelay(0.4f).OnComplete(() => {
                // Reacts only for the local player: reaching 1 with the glow off starts the glow,
                // shows the message only when skills are not fired automatically, plays the
                // recharged sound and advances the second-battle tutorial.
                if (fillerFg.fillAmount >= 1f && !glowOn && card.brigade.player.IsLocalPlayer)
                {
                    glowOn = true;
                    StartCoroutine(manabarGlow());
                    if (!ServerConfigurableValues.Instance.SkillsAutoProc)
                    {
                        StartCoroutine(manabarFullShowText());
                    }
                    SoundManager.PlaySound("Hero_Hero_Recharged");
                    if (card.battleField.secondBattleTutorial)
                    {
                        BattleFieldTutorial.nextStep();
                    }
                }
                else if (fillerFg.fillAmount < 1f && card.brigade.player.IsLocalPlayer)
                {
                    StopCoroutine(manabarGlow());
                    StopCoroutine(manabarFullShowText());
                    glowOn = false;
                    if (manaFullSavedObject != null)
                    {
                        manaFullSavedObject.SetActive(false);
                    }
                }

            });
        }
    }

    /// <summary>
    /// Fades the glow in and out every 0.75 s of real time, unaffected by time scale; glowOn is
    /// checked only after each full 1.5 s cycle.
    /// </summary>
    IEnumerator manabarGlow()
    {
        float time = 0.75f;
        while (glowOn)
        {
            fillerBgGlow.DOFade(1f, time);
            yield return new WaitForSecondsRealtime(time);
            fillerBgGlow.DOFade(0f, time);
            yield return new WaitForSecondsRealtime(time);
        }
        yield return null;
    }
    IEnumerator manabarFullShowText()
    {
        bool isComplete = false;
        Vector3 defaultScale = new Vector3(0.2f, 0.2f, 1f);
        // Each run creates a fresh message at the screen point of the spawn anchor and stores it
        // in manaFullSavedObject, so a successful tap in CardHero can hide it.
        manaFullObject = ((GameObject)Instantiate(Resources.Load("Prefabs/ManaFullMessage", typeof(GameObject))));
        manaFullObject.transform.SetParent(manaFullTextContainer.transform);
        manaFullObject.transform.position = Camera.main.WorldToScreenPoint(manaFullSpawnPosition.position);
        manaFullObject.transform.localScale = defaultScale;
        Text textManaFull = manaFullObject.GetComponentInChildren<Text>();
        manaFullSavedObject = manaFullObject;

        switch (card.metaHero.faction) {
            case Faction.Earth:
                // Text color follows the hero's faction, and any other faction gets black.
                textManaFull.color = new Color(134/255f, 223/255f, 76/255f);
                break;
            case Faction.Fire:
                textManaFull.color = new Color(247/255f, 150/255f, 53/255f);
                break;
            case Faction.Water:
                textManaFull.color = new Color(75/255f, 157/255f, 237/255f);
                break;
            default:
                textManaFull.color = new Color(0/255f, 0/255f, 0/255f);
                break;
        }
        // The fly-by message is created once per run, not once per loop.
        MessageFlyBy.createManaFullFlyBy("ManaFull", card.brigade.battleField.battleFieldParent.transform, card.brigade.battleField.gemFieldCentre, textManaFull.color);
        while (glowOn)
        {            
            isComplete = false;
            manaFullObject.SetActive(true);
            textManaFull.DOFade(1, 0.4f).SetEase(Ease.OutCirc);
            manaFullObject.transform.DOMoveY(manaFullObject.transform.position.y + 100, 0.4f).SetEase(Ease.OutCirc);
            // One loop pops the message up 100 units and scales it to 2 in 0.4 s, pulses it to 2.5
            // and back four times, fades the text, then hides it, resets its position and scale,
            // and flags completion.
            manaFullObject.transform.DOScale((Vector2.one * 2f), 0.4f).SetEase(Ease.OutCirc).OnComplete(() =>
            {
                manaFullObject.transform.DOScale((Vector2.one * 2.5f), 0.7f).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
                {
                    textManaFull.DOFade(0, 0.7f).SetEase(Ease.InCirc).OnComplete(() =>
                    {
                        manaFullObject.SetActive(false);
                        manaFullObject.transform.position = Camera.main.WorldToScreenPoint(manaFullSpawnPosition.position);
                        manaFullObject.transform.localScale = defaultScale;
                        isComplete = true;
                    });
                });
             });

            // Also exits early if glow stops partway. The tweens still running are killed below,
            // before the object is destroyed.
            yield return new WaitWhile(() => { return !isComplete && glowOn; });
            // A short pause separates one repeat from the next.
            yield return new WaitForSeconds(0.3f);
        }
        // Nulling manaFullObject after destroying it lets OnGameEnd, OnDisable and OnDestroy skip
        // it.
        manaFullObject.transform.DOKill();
        textManaFull.DOKill();
        manaFullObject.SetActive(false);
        Destroy(manaFullObject);
        manaFullObject = null;
        yield return null;
    }
    void OnDestroy()
    {
        // Kills the tweens still targeting this view's images when the view is destroyed.
        fillerBgGlow.DOKill(false);
        heroName.DOKill(false);
        fillerFg.DOKill(false);
        if (manaFullObject != null)
        {
            manaFullObject.transform.DOKill(false);
        }
    }
}
