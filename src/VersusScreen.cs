/*
 * Drives a versus loading screen kept as a singleton that survives scene loads. StartAnimation
 * resets names, picture and animator flags, then arms a fallback that returns to the main menu
 * after LoadingFailureTime. A coroutine then fades in a loading tip and shows the animated
 * container. EndAnimation cancels the fallback and, after a delay, sets the animator's end flag.
 * AnimationEndCallback then flags the BattleField and destroys the screen.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VersusScreen : MonoBehaviour {
    public Text player1Name;
    public Text player2Name;
    public Text FindingOpponentText;
    public Image player1DP;
    public Text loadingTipText;

    public Animator animatorContainer;

    bool isReady;

    MainMenuSceneManager mainMenuSceneManager;
    BattleField battleField;

    /// <summary>
    /// Cleared on destroy and in AnimationEndCallback so that Instance finds or creates a new
    /// screen next time.
    /// </summary>
    private static VersusScreen _instance;
    private static object _lock = new object();

    VersusScreen() { }

    public void Awake() {
        animatorContainer.gameObject.SetActive(false);
    }

    public void Start() {        
        //set loading tip data
        loadingTipText.DOFade(0, 0);
        loadingTipText.text = ObvaTix.LoadingTipUtils.GetNextLoadingTip();
        ResetAnimation();
    }

    void ResetAnimation() {

        UserProfile userProfile = UserProfile.GetUserProfile();
        if (userProfile != null)
        {
            player1Name.text = userProfile.Nick;
        }
        animatorContainer.gameObject.SetActive(false);

        // Leader id 0 and an empty name clear any opponent left from a previous run.
        SetOpponentLeaderId(0);
        SetOpponentName(string.Empty);

        animatorContainer.SetBool("end", false);

        //set profile picture 
        if (userProfile != null) {
            M3Utils.Instance.SetHeroImageSprite(player1DP, M3GameCache.GetDefaultBattleDeck().LeaderMeta.AnimationId);
        }

        if (mainMenuSceneManager == null) {
            mainMenuSceneManager = FindObjectOfType<MainMenuSceneManager>();
        }
        isReady = true;
    }

    public void StartAnimation() {
        if (animatorContainer.gameObject.activeInHierarchy) {
            return;
        }

        // Arms the main-menu fallback first; a LoadingFailureTime of 0 would run it immediately,
        // and EndAnimation is what disarms it.
        OnFailLoadMainMenu(ServerConfigurableValues.Instance.LoadingFailureTime);

        ResetAnimation();
        StartCoroutine(_startAnimation());
    }

    IEnumerator _startAnimation() {
        yield return new WaitUntil(() => isReady);

        if (M3GameCache.GetIsFriendlyBattle()) {
            FindingOpponentText.text = string.Empty;
        }
        //fade in the loading tip
        loadingTipText.DOFade(1, 1);
        animatorContainer.gameObject.SetActive(true);
    }

    public void SetOpponentLeaderId(int leaderId) {
        animatorContainer.SetInteger("opponentLeaderId", leaderId);
    }

    public void SetOpponentName(string opponentName) {
        player2Name.text = opponentName;
    }

    public void EndAnimation(float t = 1) {
        OnFailLoadMainMenu(-1);

        // A t of 0 ends in the same frame; otherwise Invoke calls _endAnimation by name after t
        // seconds, so the string must match the method name.
        if (t == 0) {
            _endAnimation();
        }
        else {
            Invoke("_endAnimation", t);
        }

        // BattleField is looked up by tag once and cached; AnimationEndCallback uses it to set
        // VersusScreenKilled.
        if (battleField == null) {
            var battlefieldObj = GameObject.FindGameObjectWithTag("BattleField");
            if (battlefieldObj != null) {
                battleField = battlefieldObj.GetComponent<BattleField>();
            }
        }
    }

    void _endAnimation() {
        if (!animatorContainer.gameObject.activeInHierarchy) {
            return;
        }

        OnFailLoadMainMenu(-1);

        loadingTipText.DOFade(0, 1);
        animatorContainer.SetBool("end", true);
    }

    public void AnimationEndCallback() {
        _instance = null;
        if (battleField) {
            battleField.VersusScreenKilled = true;
        }
        DestroyObject(gameObject);
    }

    public void LoadBattleFieldScene() {
        if (mainMenuSceneManager != null) {
            mainMenuSceneManager.LoadBattleFieldScene();
        }
    }

    public static VersusScreen Instance {
        get {
            lock (_lock) {
                if (_instance == null) {
                    _instance = FindObjectOfType<VersusScreen>();

                    // A duplicate is only logged, and the first object found is kept.
                    if (FindObjectsOfType(typeof(VersusScreen)).Length > 1) {
                        Debug.LogError("[VersusScreen] Something went really wrong " +
                            " - there should never be more than 1 singleton!" +
                            " Reopenning the scene might fix it.");
                    }

                    if (_instance == null) {
                        _instance = Instantiate(Resources.Load<VersusScreen>("Prefabs/VersusCanvas"));
                        _instance.name = "(singleton) " + typeof(VersusScreen).ToString();

                        Debug.Log("[VersusScreen] An instance of " + typeof(VersusScreen) +
                            " is needed in the scene, so '" + _instance +
                            "' was created with DontDestroyOnLoad.");
                    }
                    else {
                        Debug.Log("[VersusScreen] Using instance already created: " +
                            _instance.gameObject.name);
                    }

                    // Applies to found and created instances alike, so the screen survives scene
                    // loads such as the MainMenu load.
                    DontDestroyOnLoad(_instance.gameObject);
                }
                return _instance;
            }
        }
    }

    public void OnFailLoadMainMenu(float t = 0) {

        // Every call first cancels any pending fallback, so a negative t only cancels, 0 runs it
        // now and a positive t reschedules it.
        CancelInvoke("_OnFailLoadMainMenu");
        if (t == 0) {
            _OnFailLoadMainMenu();
        }
        else if (t > 0) {
            Invoke("_OnFailLoadMainMenu", t);
        }
        else {
            return;
        }
    }

    void _OnFailLoadMainMenu() {
        SceneManager.LoadSceneAsync("MainMenu");
        // EndAnimation passes -1 back in, which only cancels, so this does not loop.
        EndAnimation(1);
    }

    public void OnDestroy()
    {
        _instance = null;
    }
}
