/*
 * Runs the main menu, where five panels sit side by side in one grid and the menu slides between
 * them by shifting the grid's x position one cell width per enum index, from a button tap or from
 * a drag that ends. In Awake or Start the tutorial state decides whether the first battle starts
 * at once and whether the Photon connection is dropped or opened. Tapping battle either schedules
 * a bot match or starts a partner search, and UpdateMatchMakingTimer counts the search down and
 * falls back to the bot battle. The goingForAIMatch flag is shared by the timer, the stop path and
 * the bot loader, so BattleField loads only while that flag is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Events;
using FizzUI.Core;
using UnityEngine.UI.Extensions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuSceneManager : MonoBehaviour {
  /// <summary>
  /// The order of the values is the grid column order: each value's integer is the column index
  /// that getGridXAxisValueForSelection multiplies by the cell width, so reordering them moves the
  /// panels. None is last and a swipe never lands on it.
  /// </summary>
  public enum BottomSelectionType {
    Store,
    Deck,
    Battle,
    Rank,
    Fizz,
    None
  }

  public LoadingView loadingView;
  public ScrollRect scrollRect;
  public GridLayoutGroup centerGridLayout;
  public BattlePanel battlePanel;
  public DeckPanel deckPanel;
  public CardShopController cardShopController;
  public StoreScrollManager storeScrollManger;
  public InappManager inAppManager;
  public GameObject rankObject;
  public BottomBar bottomBar;
  public M3MatchMaker matchMaker;
  public Action onBattleDeckResetCallback;

  /// <summary>
  /// Until a BeginDrag is recorded this holds the smallest DateTime, so the elapsed time is far too
  /// large for the quick-swipe rule in OnScrollEndDrag.
  /// </summary>
  private DateTime _dragBeginTime = new DateTime();

  // Current Selection
  private BottomSelectionType _currentSelection = BottomSelectionType.Battle;
  private LeaderboardPopup _leaderboardPopup;
  private FetchLeaderboardData _fetchLeaderboardData;

  // Remote Flag
  private int secondsSinceSearching;
  /// <summary>
  /// One-shot gate: set before an intended disconnect, cleared by TryToJoinWithAIBot before it
  /// loads the scene and by TryToStopConnecting, so a later disconnect does not load the battle.
  /// </summary>
  private bool goingForAIMatch;
  private Coroutine refConnectCoR;

  #region INITIALIZERS
  public void Awake() {
    goingForAIMatch = false;
    DOTween.Init();
    if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle, true)) {
      // time to show the tutorial
      SoundManager.PlaySoundUI("Start_Battle");
      // Invoke finds the method by its string name, so renaming StartTutorialBattle breaks this
      // call without a compile error.
      Invoke("StartTutorialBattle", 0.1f);
    }
  }

  private void StartTutorialBattle() {
    LoadingView.GetLoadingView().ShowTransition();
    M3GameCache.SetBattleChestType(ChestType.WOODEN);
    SceneManager.LoadSceneAsync("BattleField");
  }

  public void OnEnable() {
    RectTransform parentTf = centerGridLayout.gameObject.GetComponent<RectTransform>();
    // Each cell is as large as the grid's own rect, so one panel fills the visible area and one
    // cell width is one page.
    centerGridLayout.cellSize = new Vector2(parentTf.rect.width, parentTf.rect.height);
    deckPanel.SetSize(parentTf);
    // Snaps to the stored selection with no tween; on first enable that is Battle.
    animateTo(_currentSelection, false);

    // Set Internet Disconnection Notifier
    EventManager.Instance.InternetDisconnectedHandler += InternetDisconnected;
    EventManager.Instance.InternetReconnectedHandler += InternetReconnected;

    if (FIZZUISDK.Instance != null) {
      if (FIZZUISDK.Instance.onFizzClose != null) {
        FIZZUISDK.Instance.onFizzClose.AddListener(OnFizzClosed);
      }
    }
  }

  public void OnDisable() {
    // Undoes the subscriptions made in OnEnable so a disabled menu no longer reacts to connection
    // events.
    if (EventManager.Instance) {
      EventManager.Instance.InternetDisconnectedHandler -= InternetDisconnected;
      EventManager.Instance.InternetReconnectedHandler -= InternetReconnected;
    }
    if (FIZZUISDK.Instance != null && FIZZUISDK.Instance.onFizzClose != null) {
      FIZZUISDK.Instance.onFizzClose.RemoveListener(OnFizzClosed);
    }
  }

  public void Start() {
    // Display transition next to remove any wait time that was there
    LoadingView.GetLoadingView().HideTransition();
    _fetchLeaderboardData = new FetchLeaderboardData(FacebookManager.Instance);
    _leaderboardPopup = LeaderboardPopup.GetLeaderboardPopup(rankObject);
    _leaderboardPopup.Show();

    LoadingTips.Instance().Hide();

    // Play the music
    SoundManager.PlayMusic("UI_Music");
    SoundManager.SetMusicVolume(1f);

    // Battle Callback
    battlePanel.onBattleCallback = ApplyUserIdAndConnect;

    // Beginning DragEvent
    EventTrigger trigger = GetComponentInParent<EventTrigger>();
    var beginDrag = new EventTrigger.Entry();
    beginDrag.eventID = EventTriggerType.BeginDrag;
    beginDrag.callback.AddListener(OnScrollBeginDrag);
    trigger.triggers.Add(beginDrag);
    deckPanel.ReloadDeck();

    if (M3GameCache.GetLeaderboardReloadFlag()) {
      _fetchLeaderboardData.FetchData((bool status) => {
        M3GameCache.SetLeaderboardReloadFlag(false);
        _leaderboardPopup.ReloadLeaderboard();
      });
    }

    // if tutorial battle, should not stay connected to photon server.
    if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle, true)
        || TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.SecondBattle, true)
        || TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.ThirdBattle, true)) {
      // This runs while the first, second or third tutorial battle is still pending, matching the
      // bot-only path in ApplyUserIdAndConnect.
      PhotonNetwork.Disconnect();
    } else {
      matchMaker.ConnectToPhotonAndJoinLobby();
    }
  }
  #endregion

  #region CALLBACKS
  public void OnScrollBeginDrag(BaseEventData data) {
    _dragBeginTime = DateTime.UtcNow;
  }

  public void OnScrollEndDrag() {
    DateTime now = DateTime.UtcNow;
    double elapsedMs = (now - _dragBeginTime).TotalMilliseconds;

    var cellWidth = centerGridLayout.cellSize.x;
    var tf = centerGridLayout.gameObject.GetComponent<RectTransform>();
    var curValue = getGridXAxisValueForSelection(_currentSelection);
    // Positive when the grid was dragged left of the current page, so the direction is +1 (next
    // column); negative gives -1. A zero difference counts as +1 but moves nothing.
    var diffValue = curValue - tf.anchoredPosition3D.x;
    var direction = 0;
    if (diffValue < 0) {
      direction = -1;
    } else {
      direction = 1;
    }
    // Absolute distance dragged. Example: cell 400, Battle at -800, released at -950: diff 150,
    // direction 1, moved 150.
    var valueMoved = direction * diffValue;

    var newSel = _currentSelection;
    var ignoreCheck = false;
    // A quick swipe (over 40 ms, under 400 ms) of at least 50 units changes page even when it is
    // shorter than a quarter cell.
    if (elapsedMs > 40 && elapsedMs < 400 && valueMoved >= 50) {
      ignoreCheck = true;
    }

    // With the example above, 150 >= 400/4, so Battle (2) becomes Rank (3). Index 0 is the lower
    // clamp.
    if (ignoreCheck || valueMoved >= cellWidth / 4) {
      int newSelInt = (int)newSel + direction;
      int minSelVal = 0;
      if (newSelInt < minSelVal) {
        newSelInt = minSelVal;
      }
      newSel = (BottomSelectionType)newSelInt;
      // Swiping right from Fizz gives index 5, None, which is mapped back to Fizz as the last real
      // page.
      if (newSel == BottomSelectionType.None) {
        newSel = BottomSelectionType.Fizz;
      }
    }

    animateTo(newSel);
  }

  public void OnFizzPressed(Button sender) {
    SoundManager.PlaySoundUI("Menu_Tap");
    animateTo(BottomSelectionType.Fizz);
  }

  private GameObject _getMainCanvas() {
    Canvas mainCanvas = null; // keep as null
    GameObject messagesCanvasGo = GameObject.FindGameObjectWithTag("MessagesCanvas");
    if (messagesCanvasGo != null) {
      mainCanvas = messagesCanvasGo.GetComponent<Canvas>();
    }
    return mainCanvas.gameObject;
  }

  public void OnDeckPressed(Button sender) {
    SoundManager.PlaySoundUI("Menu_Tap");
    animateTo(BottomSelectionType.Deck);
  }

  public void OnBattlePressed(Button sender) {
    SoundManager.PlaySoundUI("Menu_Tap");
    animateTo(BottomSelectionType.Battle);
  }

  public void OnChestPressed(Button sender) {
    SoundManager.PlaySoundUI("Menu_Tap");
    animateTo(BottomSelectionType.Store);
  }

  public void OnGoldPlusIconPressed() {
    SoundManager.PlaySoundUI("Menu_Tap");
    animateTo(BottomSelectionType.Store, true, StoreScrollManager.ScrollItem.Gold);
  }

  public void OnGemPlusIconPressed() {
    SoundManager.PlaySoundUI("Menu_Tap");
    animateTo(BottomSelectionType.Store, true, StoreScrollManager.ScrollItem.Gems);
  }

  public void OnRankPressed(Button sender) {
    SoundManager.PlaySoundUI("Menu_Tap");
    animateTo(BottomSelectionType.Rank);
  }

  /// <summary>
  /// Moves the grid to the page in 0.3 s or instantly, hands scroll-conflict handling to that
  /// page's scroll view, and runs the side effects for the page being entered.
  /// </summary>
  public void animateTo(BottomSelectionType selection, bool shouldAnimate = true, StoreScrollManager.ScrollItem scrollItem = StoreScrollManager.ScrollItem.None) {
    var xPosition = getGridXAxisValueForSelection(selection);
    _currentSelection = selection;

    var tf = centerGridLayout.gameObject.GetComponent<RectTransform>();
    var newPosition = tf.anchoredPosition3D;
    newPosition.x = xPosition;

    if (shouldAnimate) {
      tf.DOAnchorPos3D(newPosition, .3f);
    } else {
      tf.anchoredPosition3D = newPosition;
    }

    if (selection == BottomSelectionType.Battle) {
      battlePanel.SetConflictScroll();
    } else if (selection == BottomSelectionType.Deck) {
      deckPanel.SetConflictScroll();
    } else if (selection == BottomSelectionType.Store) {
      inAppManager.SetConflictScroll();
    } else if (selection == BottomSelectionType.Rank) {
      if (_leaderboardPopup != null) {
        ScrollConflictManager.SetConflictedScroll(_leaderboardPopup.leaderboardPopupReferences.scrollRect);
      }
    }

    // Invoke has no null check, so a listener must be assigned before Deck or Store is selected.
    if (selection == BottomSelectionType.Deck || selection == BottomSelectionType.Store) {
      onBattleDeckResetCallback.Invoke();
    }

    if (selection == BottomSelectionType.Store) {
      storeScrollManger.SnapTo(scrollItem);
    }

    // Runs for every page except Deck, including a repeated selection of the same page.
    if (selection != BottomSelectionType.Deck) {
      deckPanel.CheckAndUpdateDeckOnServer();
    }

    // Fizz opens chat or a help web view; either closing routes through OnFizzClosed back to
    // Battle.
    if (selection == BottomSelectionType.Fizz) {
      if (ServerConfigurableValues.Instance.IsChatEnabled) {
        FizzChatManager.LaunchFizzChat();
      } else {
        WebViewPopup webViewPopup = WebViewPopup.GetWebViewPopup(M3Utils.Instance.GetMainCanvasContainer(), ServerConfigurableValues.Instance.HelpUrl);
        webViewPopup.SetCloseCallback(OnFizzClosed);
        webViewPopup.Show();
      }
    }

    bottomBar.changeImage(selection);
  }

  /// <summary>
  /// Example: cell width 400 and Rank (index 3) give x = -1200.
  /// </summary>
  private float getGridXAxisValueForSelection(BottomSelectionType selection) {
    int index = (int)selection;
    var width = centerGridLayout.cellSize.x * index;
    return -width;
  }

  private void ApplyUserIdAndConnect() {
    // During the tutorial battles, We don't want users to have partner yet.
    if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle, true)
        || TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.SecondBattle, true)
        || TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.ThirdBattle, true)) {
      LoadingView.GetLoadingView().ShowTransition();
      goingForAIMatch = true;
      // Tutorial battles skip the partner search: after 0.5 s TryToJoinWithAIBot loads BattleField
      // because the flag was just set.
      Invoke("TryToJoinWithAIBot", 0.5f);
    } else {
      M3Utils.CheckForInternetConnection((bool internetAvailable) => {
        if (internetAvailable) {
          matchMaker.HostWaitingAction = OnHostWaiting;
          // After this assignment a matchmaker disconnect goes to TryToJoinWithAIBot, which loads
          // the battle only if goingForAIMatch is set.
          matchMaker.disconnectCallback = TryToJoinWithAIBot;
          matchMaker.SearchForPartner();
          // Restarts the count that UpdateMatchMakingTimer increments.
          secondsSinceSearching = 0;
        } else {
          loadingView.HideLoading();
          MessageFlyBy.create("Cannot Connect", gameObject.transform, new Vector2(21, -392));
        }
      });
      loadingView.buttonCallback = TryToStopConnecting;
      loadingView.StartLoading("Searching for\nOpponent...");
    }
  }

  /// <summary>
  /// Starts the search countdown and keeps its handle so TryToStopConnecting can cancel it.
  /// </summary>
  public void OnHostWaiting() {
    loadingView.buttonCallback = TryToStopConnecting;
    refConnectCoR = StartCoroutine(UpdateMatchMakingTimer());
  }

  public IEnumerator UpdateMatchMakingTimer() {
    bool showTransition = true;
    bool disconnect = true;
    int timerForSearchInSettings = ServerConfigurableValues.Instance.TimeForBattlePartnerSearch;
    // Random.Range with ints returns 1 to 3. Example: setting 10 and roll 2 give search 8,
    // transition 9 and double 20.
    int timeForSearch = Mathf.Clamp(timerForSearchInSettings - UnityEngine.Random.Range(1, 4), 1, timerForSearchInSettings);
    int doubleTime = ServerConfigurableValues.Instance.TimeForBattlePartnerSearch * 2;
    int timeForTransition = timeForSearch + 1;
    while (true) {
      yield return new WaitForSecondsRealtime(1);
      secondsSinceSearching += 1;
      int diff = doubleTime - secondsSinceSearching;

      if (diff <= 0) {
        TryToStopConnecting();
        break;
      }

      // With the example, seconds 1 to 10 leave diff 19 to 10 (Patrolling), second 11 gives diff 9
      // (Get Ready shown once), second 12 gives diff 8, then the timer disconnects for the bot
      // match.
      if (diff <= timeForTransition && diff > timeForSearch) {
        if (showTransition) {
          loadingView.UpdateStatus("Get Ready!!");
          SoundManager.PlaySoundUI("Start_Battle");
          LoadingView.GetLoadingView().ShowTransition();
          showTransition = false;
        }
      } else if (diff <= timeForSearch) {
        // goingForAIMatch is set before the disconnect so that the disconnect callback goes
        // through to the bot battle.
        if (disconnect) {
          disconnect = false;
          goingForAIMatch = true;
          PhotonNetwork.Disconnect();
        }
        break;
      } else {
        loadingView.UpdateStatus("Patrolling...");
      }
    }

    // When the loop ended without an AI fallback, the stored handle is cleared.
    if (!goingForAIMatch) {
      if (refConnectCoR != null) {
        StopCoroutine(refConnectCoR);
        refConnectCoR = null;
      }
    }
  }

  /// <summary>
  /// Cancel path for the loading view's button and for the timer's end: the countdown stops and the
  /// AI gate is cleared, so no bot battle follows.
  /// </summary>
  private void TryToStopConnecting() {
    if (!matchMaker.IsConnected) {
      loadingView.HideLoading();
      matchMaker.LeaveRoom();
    }
    if (refConnectCoR != null) {
      StopCoroutine(refConnectCoR);
      refConnectCoR = null;
    }
    goingForAIMatch = false;
  }

  /// <summary>
  /// The versus screen's intro has played: the battle scene loads.
  /// </summary>
  public void LoadBattleFieldScene() {
    SceneManager.LoadSceneAsync("BattleField");
  }

  /// <summary>
  /// Clearing the flag before loading means repeated calls from the timer and the disconnect
  /// callback load the scene only once.
  /// </summary>
  public void TryToJoinWithAIBot() {
    if (goingForAIMatch) {
      goingForAIMatch = false;
      SceneManager.LoadSceneAsync("BattleField", LoadSceneMode.Single);
    }
  }

  public void InternetDisconnected(System.Object sender, EventArgs e) {
    Debug.Log("Internet Disconnceted");
    loadingView.HideLoading();
    matchMaker.StopConnecting();
    MessageFlyBy.create("Internet Disconnected", gameObject.transform, new Vector2(21, -392));
    // Starts polling every 2 s until a check reports the internet available. The name in the
    // string must match the method.
    Invoke("__checkReconnectToInternet", 2.0f);
  }

  public void InternetReconnected(System.Object sender, EventArgs e) {
    loadingView.HideLoading();
    matchMaker.StopConnecting();
    MessageFlyBy.create("Internet Connected", gameObject.transform, new Vector2(21, -392));
    Debug.Log("Internet Reconnected");
  }

  /// <summary>
  /// Reschedules itself by name only while the check returns false, so polling ends on the first
  /// success.
  /// </summary>
  public void __checkReconnectToInternet() {
    M3Utils.CheckForInternetConnection((bool isAvailable) => {
      if (!isAvailable) {
        Invoke("__checkReconnectToInternet", 2.0f);
      }
    });
  }

  public void PlayButtonTapSound() {
    SoundManager.PlaySoundUI("General_Taps");
  }

  /// <summary>
  /// Returning to the Battle page also replays the tap sound, because OnBattlePressed is reused
  /// with no button.
  /// </summary>
  public void OnFizzClosed() {
    OnBattlePressed(null);
  }
  #endregion
}
