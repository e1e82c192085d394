/*
 * Handles online matchmaking through Photon: it connects with session-id custom authentication,
 * joins a SQL lobby, and looks for an open two-player room whose C0 trophy property falls in a
 * window around the user's trophies. After two failed attempts, the second with the window about
 * doubled, it creates a room advertising the user's trophies; the creator becomes host, and once a
 * second player arrives the battle scene loads. The searchForPartnerAfterConnecting flag carries a
 * search across the asynchronous connect and lobby callbacks. Static helpers store the current
 * battle in PlayerPrefs so a later search can rejoin that room.
 */
using Facebook.Unity;
using System;
using UnityEngine;

public class M3MatchMaker : Photon.PunBehaviour
{
    public const string CURRENT_BATTLE_INFO = "CurrentBattleInfo";
    public bool IsConnected;
    public bool IsHost;
    private bool searchForPartnerAfterConnecting;
    public Action HostWaitingAction, disconnectCallback;
    /// <summary>
    /// Read from the profile only in ConnectToPhotonAndJoinLobby; a search while already connected
    /// uses the values from the last connect.
    /// </summary>
    private int userTrophies,
        userLevel = 1;
    private TypedLobby typedLobby;
    private byte MAX_PLAYERS = 2;
    private int lowerEnd = 26,
        upperEnd = 76;
    /// <summary>
    /// The multiplier starts at 1, and OnPhotonRandomJoinFailed adds 1 while it is below 2, so a
    /// search makes two join attempts, at 1 and at 2, before creating a room.
    /// </summary>
    private float searchCriteriaMultiplier = 1,
        maxSearchCriteriaMultiplier = 2;
    public static bool IS_AI_MATCH;

    void OnDisable()
    {
        PhotonNetwork.OnEventCall -= this.onEventCallback;
    }

    public void ConnectToPhotonAndJoinLobby()
    {
        UserProfile up = UserProfile.GetUserProfile();
        userLevel = up.UserLevel;
        userTrophies = up.Trophies;
        // JoinLobby after connected, instead of setting autoJoinLobby=true, otherwise or there will be Photon error 32758.
        if (!(PhotonNetwork.connected && !PhotonNetwork.offlineMode))
        {
            // Reached when not connected or in offline mode; the lobby is joined from
            // OnConnectedToMaster because autoJoinLobby is turned off below.
            PhotonNetwork.offlineMode = false;
            IsConnected = false;
            PhotonNetwork.sendRate = 2;
            PhotonNetwork.automaticallySyncScene = true;
            AuthenticationValues authenticationValues = new AuthenticationValues();
            authenticationValues.AuthType = CustomAuthenticationType.Custom;
            authenticationValues.AddAuthParameter("sessionid", UserPreferenceManager.GetUserSession());
            PhotonNetwork.AuthValues = authenticationValues;
            PhotonNetwork.playerName = UserPreferenceManager.GetUsername();
            PhotonNetwork.autoJoinLobby = false;
            PhotonNetwork.ConnectUsingSettings(M3Constants.PHOTON_GAME_VERSION);
        }
        else
        {
            // Already connected online: a current room is left and the lobby is rejoined directly
            // through OnConnectedToMaster, with any pending search cleared; outside a room, only
            // the event subscription below is refreshed.
            if (PhotonNetwork.room != null)
            {
                IsHost = false;
                IsConnected = true;
                searchForPartnerAfterConnecting = false;
                LeaveRoom();
                OnConnectedToMaster();
            }
        }
        Debug.Log("ConnectUsingSettings");
        // Taken off first, so repeated calls keep the one subscription OnDisable removes.
        PhotonNetwork.OnEventCall -= this.onEventCallback;
        PhotonNetwork.OnEventCall += this.onEventCallback;
    }

    public override void OnConnectedToMaster()
    {
        // The SqlLobby type is what lets the filter string in TryToJoinRoomWithParamMultiplier
        // match the C0 room property.
        typedLobby = new TypedLobby("102", LobbyType.SqlLobby);
        PhotonNetwork.JoinLobby(typedLobby);
    }

    public void SearchForPartner()
    {
        PhotonNetwork.automaticallySyncScene = true;
        searchForPartnerAfterConnecting = false;
        // Host of an earlier match no longer: only OnCreatedRoom makes this search's host.
        IsHost = false;
        // JoinLobby after connected, or there will be Photon error 32758
        if (PhotonNetwork.connected)
        {
            if (!PhotonNetwork.insideLobby)
            {
                searchForPartnerAfterConnecting = true;
                PhotonNetwork.JoinLobby(typedLobby);
            }
            else
            {
                searchForPartnerAfterConnecting = false;
                UserProfile userProfile = UserProfile.GetUserProfile();
                float value = userProfile.AIAttackFrequency;
                // With AIAttackFrequency 0 the probability is 1, giving lowerEnd 100 and upperEnd
                // 0, a window reaching only downward; larger values move the window upward.
                float aiAttackProbability = 1 - value * 0.42f;
                lowerEnd = (int)(aiAttackProbability * 100);
                upperEnd = (int)((1 - aiAttackProbability) * 100);
                string roomName;
                bool isRejoin;
                ReadRoomNameAndTime(out roomName, out isRejoin);
                // A saved non-AI battle that hasn't expired is joined by name, skipping the trophy
                // search.
                if (isRejoin)
                {
                    PhotonNetwork.JoinRoom(roomName);
                }
                else
                {
                    searchCriteriaMultiplier = 1;
                    TryToJoinRoomWithParamMultiplier();
                }
            }
        }
        else
        {
            searchForPartnerAfterConnecting = true;
            ConnectToPhotonAndJoinLobby();
        }
    }

    public void TryToJoinRoomWithParamMultiplier()
    {
        // C0 - Trophies
        int minVal = Mathf.Clamp(userTrophies - Mathf.CeilToInt(lowerEnd * searchCriteriaMultiplier) - 1, -1, int.MaxValue);
        int maxVal = Mathf.Clamp(userTrophies + Mathf.CeilToInt(upperEnd * searchCriteriaMultiplier) + 1, -1, int.MaxValue);
        Debug.Log("searching with limits " + minVal + " " + maxVal);
        // The filter uses strict comparisons, so the extra 1 on each side includes both ends. With
        // 500 trophies, lowerEnd 100, upperEnd 0 and multiplier 1, it reads C0 > 399 AND C0 < 501,
        // matching 400 to 500. Clamping at -1 keeps rooms at 0 trophies matchable.
        string strSqlLobby = string.Format("C0 > {0} AND C0 < {1}", minVal, maxVal);
        PhotonNetwork.JoinRandomRoom(null, MAX_PLAYERS, MatchmakingMode.SerialMatching, typedLobby, strSqlLobby, null);
    }

    public void LeaveRoom()
    {
        if (PhotonNetwork.room != null)
        {
            // Closed and hidden before leaving, so no other player can join it or find it through
            // the lobby afterwards.
            PhotonNetwork.room.open = false;
            PhotonNetwork.room.visible = false;
        }
        PhotonNetwork.LeaveRoom();
    }

    public void StopConnecting()
    {
        PhotonNetwork.Disconnect();
    }

    public void onEventCallback(byte eventCode, System.Object content, int senderId)
    {
        Debug.Log("onEventCallback: " + eventCode);
    }

    public override void OnJoinedLobby()
    {
        Debug.Log("OnJoinedLobby");
        if (searchForPartnerAfterConnecting)
        {
            SearchForPartner();
        }

        PhotonNetwork.QuickResends = 4;
        PhotonNetwork.networkingPeer.QuickResendAttempts = 4;
        PhotonNetwork.networkingPeer.SentCountAllowance = 8;
        PhotonNetwork.networkingPeer.DisconnectTimeout = 15000;
    }

    public override void OnPhotonRandomJoinFailed(object[] codeAndMsg)
    {
        Debug.Log("OnPhotonRandomJoinFailed");
        if (searchCriteriaMultiplier < maxSearchCriteriaMultiplier)
        {
            searchCriteriaMultiplier++;
            TryToJoinRoomWithParamMultiplier();
        }
        else
        {
            // No room matched at the widest window. The room is created with no name, so the
            // server assigns one, and PlayerTtl keeps a leaving player's slot for 5000
            // milliseconds.
            RoomOptions roomOptions = new RoomOptions()
            {
                maxPlayers = MAX_PLAYERS,
                PlayerTtl = 5000,
                isVisible = true,
                isOpen = true,
            };
            roomOptions.maxPlayers = MAX_PLAYERS;
            roomOptions.customRoomProperties = new ExitGames.Client.Photon.Hashtable { { "C0", userTrophies } };
            roomOptions.customRoomPropertiesForLobby = new string[] { "C0" };
            PhotonNetwork.CreateRoom(null, roomOptions, typedLobby);
        }
    }

    public override void OnJoinedRoom()
    {
        // IsHost is true only after OnCreatedRoom, so a client that joined someone else's room
        // skips the waiting action.
        if (IsHost && HostWaitingAction != null)
        {
            HostWaitingAction();
        }
        Debug.Log("OnJoinedRoom: " + System.DateTime.Now);
    }

    public override void OnCreatedRoom()
    {
        Debug.Log("OnCreatedRoom: " + System.DateTime.Now);
        IsHost = true;
    }

    public override void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
    {
        SoundManager.PlaySoundUI("Start_Battle");
        LoadingView.GetLoadingView().ShowTransition();
        IsConnected = true;
        // Left open but hidden, so the room drops out of random searches once both players are in.
        PhotonNetwork.room.open = true;
        PhotonNetwork.room.visible = false;
        LoadingTips.Instance().Show();
        // Invoke finds the method by its name string, so renaming LoadBattleScene breaks this; the
        // load starts 0.5 seconds after the transition and tips are shown.
        Invoke("LoadBattleScene", 0.5f);
    }

    void LoadBattleScene()
    {
        PhotonNetwork.LoadLevel("BattleField");
    }

    public override void OnDisconnectedFromPhoton()
    {
        if (disconnectCallback != null)
        {
            disconnectCallback();
        }
        Debug.Log("OnDisconnectedFromPhoton: " + System.DateTime.Now);
    }

    public override void OnFailedToConnectToPhoton(DisconnectCause cause)
    {
        Debug.Log("OnFailedToConnectToPhoton: " + cause);
    }

    public override void OnConnectionFail(DisconnectCause cause)
    {
        Debug.Log("OnConnectionFail: " + cause);
    }

    public override void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
    {
        Debug.Log("OnPhotonPlayerDisconnected: " + otherPlayer);
        LoadingView lv = FindObjectOfType<LoadingView>();
        if (lv)
            lv.HideLoading();
        // The opponent leaving ends the session: the whole connection is dropped, which leads to
        // OnDisconnectedFromPhoton and disconnectCallback.
        StopConnecting();
    }

    void SetCustomProperties(PhotonPlayer player, int battleBG)
    {
    }

    public override void OnPhotonInstantiate(PhotonMessageInfo info)
    {
        base.OnPhotonInstantiate(info);
        Debug.Log("OnPhotonInstantiate info: " + info);
    }

    public override void OnCustomAuthenticationFailed(string debugMessage = "No Debug Message")
    {
        base.OnCustomAuthenticationFailed(debugMessage);
    }

    //----------------------------------------STATIC METHODS--------------------------------------------//

    public static void EraseRoomNameAndTime()
    {
        PlayerPrefs.DeleteKey(CURRENT_BATTLE_INFO);
        PlayerPrefs.Save();
    }

    public static void SaveRoomNameAndTime(string roomName, double battleEndTime)
    {
        string value = string.Format("{0},{1},{2}", roomName, battleEndTime.ToString(), IS_AI_MATCH ? bool.TrueString : bool.FalseString);
        PlayerPrefs.SetString(CURRENT_BATTLE_INFO, value);
        PlayerPrefs.Save();
    }

    public static void ReadRoomNameAndTime(out string roomName, out bool isRejoin)
    {
        if (!ServerConfigurableValues.Instance.AllowRejoinBattle)
        {
            roomName = null;
            isRejoin = false;
            return;
        }
        string value = PlayerPrefs.GetString(CURRENT_BATTLE_INFO, null);
        // Starts true, so a missing entry, or one without exactly three parts, never yields a
        // rejoin.
        bool isAIMatch = true;
        bool expired = false;
        string battleRoomName = null;
        if (value != null)
        {
            var array = value.Split(',');
            if (array.Length == 3)
            {
                battleRoomName = array[0];
                double battleEndTime;
                double.TryParse(array[1], out battleEndTime);
                // bool.TryParse writes false when parsing fails, so an unreadable third field
                // counts as not an AI match.
                bool.TryParse(array[2], out isAIMatch);
                // Treated as expired from 15 seconds (the timestamps are milliseconds) before the
                // saved end time, so a rejoin isn't attempted just as the battle finishes. A failed
                // parse leaves the end time at 0, which counts as expired.
                expired = PhotonNetwork.ServerTimestamp > battleEndTime - 15000;
            }
        }

        // For example, ServerTimestamp 90000 against a saved end time of 100000 is past 85000, so
        // the battle counts as expired and no rejoin follows.
        if (!expired && !isAIMatch)
        {
            isRejoin = true;
            roomName = battleRoomName;
        }
        else
        {
            isRejoin = false;
            roomName = null;
        }
    }
}
