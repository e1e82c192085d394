/*
 * Keeps the player's login state, session id, social and Facebook profile data, cached friend
 * list, design-churn JSON and location in Unity PlayerPrefs, through static setters and getters
 * that each touch one or a few keys. Every setter calls PlayerPrefs.Save right after writing, so
 * each change is flushed at once rather than at application quit. Booleans are stored as ints 1/0,
 * except the Facebook login flag, which is stored as the strings "true"/"false". The session id is
 * split over five keys and cached in a static field, so GetUserSession reads PlayerPrefs only
 * while that cache is empty.
 */
using UnityEngine;
using System;

public class UserPreferenceManager : M3PlayerPreference {
    /// <summary>
    /// Each field holds a PlayerPrefs key name; changing any value orphans data already saved under
    /// the old key.
    /// </summary>
    static string KEY_USER_LOCATION = "USER_LOCATION";
    static string UP_SOCIAL_NICK = "U0Vqzo5opKj9gn";
    static string UP_SOCIAL_ID = "nUhpXGIHNVHPXF";
    static string UP_SOCIAL_LOGGED_IN = "SVedclBfu4dhLX";
    static string UP_DB_DIGEST = "ZpqKDYOskaCvNQ";
    static string UP_IS_USER_FACEBOOK_LOGGED_IN = "puZDpsiJe6DXm1";
    static string UP_USER_FACEBOOK_ID = "tE78MdBOH8kl5n";
    static string UP_USER_FACEBOOK_NICK = "9Z1jrR13qQiQt1";
    static string UP_USER_SESSION_1 = "1dsEHOvBtmQpRj";
    static string UP_USER_SESSION_2 = "WebhBYVZM70JFW";
    static string UP_USER_SESSION_3 = "z1PtQOT3juI35w";
    static string UP_USER_SESSION_4 = "SAhGmOTx6JAc3N";
    static string UP_USER_SESSION_5 = "sTKkKj88hR51Vd";
    static string UP_IS_USER_LOGGED_IN = "D7ZlGaxN5gUHnf";
    static string UP_USER_NAME = "K707sYpygQz9vb";
    static string UP_USER_ID = "1iLobgoIN4Bc0J";
    static string UP_IS_LEADER_SELECTED = "Xc3qivLUTDqnA5";
    static string UP_IS_DESIGN_CHURN_JSON_CREATED = "qySz0kpUcAqZGN";
    static string UP_DESIGN_CHURN_JSON = "cBDIUxnDuiuBGi";

    static string UP_FB_FRIENDS = "fgYWSz9IesHHfy";
    static string UP_FB_FRIENDS_FETCH_DATE = "WpzShrKd4L8ibi";
    static string UP_USER_LOCATION_FETCH_DATE = "9X0qn8brUVsELZ";

    static string UP_FACEBOOK_TOKEN_EXPIRY = "7peZrEIDQvoJwu";
    static string UP_FACEBOOK_PICTURE_URL = "ho9fH2BtqnOWo3";
    static string UP_FACEBOOK_NAME = "buYJqBn4yx4STl";


    /// <summary>
    /// Shared cache for GetUserSession; SetUserSession fills it, and while it stays empty each
    /// GetUserSession call rebuilds it from the stored parts.
    /// </summary>
    static string sessionId = string.Empty;


    public static bool IsUserLoggedIn() {
        return PlayerPrefs.GetInt(UP_IS_USER_LOGGED_IN, 0) == 1;
    }

    /// <summary>
    /// A missing key reads as 0 in IsUserLoggedIn, so a fresh install counts as logged out.
    /// </summary>
    public static void SetUserLoggedIn (bool isUserLoggedIn) {
        PlayerPrefs.SetInt(UP_IS_USER_LOGGED_IN, isUserLoggedIn == true ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Each '-'-separated part goes to the slot key at the same position. For "a-b", slot 1 gets
    /// "a" and slot 2 gets "b", and slots 3 to 5 keep whatever they held. The arrayKeys table has
    /// five entries, so the id needs five or fewer parts.
    /// </summary>
    public static void SetUserSession (string sessionId) {
        string[] arraySessionId = sessionId.Split('-');
        string[] arrayKeys = new string[] {UP_USER_SESSION_1, UP_USER_SESSION_2, UP_USER_SESSION_3, UP_USER_SESSION_4, UP_USER_SESSION_5};

        for (int index=0; index<arraySessionId.Length; index++) {
            PlayerPrefs.SetString(arrayKeys[index], arraySessionId[index]);
        }

        PlayerPrefs.Save();
        // Caching the whole string means later GetUserSession calls return it unchanged without
        // reading the slots.
        UserPreferenceManager.sessionId = sessionId;
    }

    public static void SetFacebookNick (string facebookId, string userNick) {
        // One key per Facebook id: for id "42" the key is the nick key name followed by "_42", so
        // several friends' nicks can be stored side by side.
        string key = string.Format("{0}_{1}", UP_USER_FACEBOOK_NICK, facebookId);

        PlayerPrefs.SetString(key, userNick);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Only sets the flag; nothing in this class clears it back to 0.
    /// </summary>
    public static void SetIsLeaderSelected() {
        PlayerPrefs.SetInt(UP_IS_LEADER_SELECTED, 1);
        PlayerPrefs.Save();
    }

    public static bool IsLeaderSelected() {
        return PlayerPrefs.GetInt(UP_IS_LEADER_SELECTED, 0) == 1;
    }

    public static string GetFacebookNick (string facebookId) {
        string key = string.Format("{0}_{1}", UP_USER_FACEBOOK_NICK, facebookId);
        return PlayerPrefs.GetString(key, string.Empty);
    }

    public static string GetUserSocialId() {
        return PlayerPrefs.GetString(UP_SOCIAL_ID, string.Empty);
    }

    public static string GetUserSocialNick() {
        return PlayerPrefs.GetString(UP_SOCIAL_NICK, string.Empty);
    }

    /// <summary>
    /// The id is also written to the Unity log on each call.
    /// </summary>
    public static void SetUserSocialId(string id) {
        PlayerPrefs.SetString(UP_SOCIAL_ID, id);
        PlayerPrefs.Save();

        Debug.Log ("SettingSocialId: " + id);
    }

    public static void SetUserSocialNick(string nick) {
        PlayerPrefs.SetString(UP_SOCIAL_NICK, nick);
        PlayerPrefs.Save();
    }

    public static void SetIsUserSocialLoggedIn(bool isLoggedIn) {
        PlayerPrefs.SetInt(UP_SOCIAL_LOGGED_IN, isLoggedIn == true ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool IsUserSocialLoggedIn() {
        return PlayerPrefs.GetInt(UP_SOCIAL_LOGGED_IN, 0) == 1;
    }

    public static string GetUserSession () {

        // Rebuilds only on the first call, or while no id has been set, and stops at the first
        // empty part. For a stored "a-b-c-d-e", it puts "-" before every part but the first and
        // returns "a-b-c-d-e"; a stored "a-b" gives "a-b".
        if (sessionId == string.Empty) {
            string[] arrayKeys = new string[] {UP_USER_SESSION_1, UP_USER_SESSION_2, UP_USER_SESSION_3, UP_USER_SESSION_4, UP_USER_SESSION_5};

            for (int index =0; index<arrayKeys.Length; index++) {
                string sessionStr = PlayerPrefs.GetString(arrayKeys[index], string.Empty);

                if (sessionStr != string.Empty) {
                    sessionId += index == 0 ? string.Empty : "-";
                    sessionId += PlayerPrefs.GetString(arrayKeys[index], string.Empty);
                } else {
                    break;
                }
            }
        }

        return sessionId;
    }

    public static void SetUsername (string username) {
        PlayerPrefs.SetString(UP_USER_NAME, username);
        PlayerPrefs.Save();
    }

    public static string GetUsername () {
        return PlayerPrefs.GetString(UP_USER_NAME, string.Empty);
    }

    public static void SetUserId (string userId) {
        PlayerPrefs.SetString(UP_USER_ID, userId);
        PlayerPrefs.Save();
    }

    public static string GetUserId() {
        return PlayerPrefs.GetString(UP_USER_ID, string.Empty);
    }

    public static bool IsUserFacebookLoggedIn() {
        // Reads the string form written by SetUserFacebookAttributes; anything other than exactly
        // "true", including a missing key, gives false.
        return PlayerPrefs.GetString(UP_IS_USER_FACEBOOK_LOGGED_IN, "false") == "true" ? true : false;
    }

    public static void SetDBDigest (string dbDigest) {
        PlayerPrefs.SetString(UP_DB_DIGEST, dbDigest);
        PlayerPrefs.Save();
    }

    public static string GetDBDigest() {
        return PlayerPrefs.GetString(UP_DB_DIGEST, string.Empty);
    }

    public static string GetUserFacebookId () {
        return PlayerPrefs.GetString(UP_USER_FACEBOOK_ID, string.Empty);
    }

    public static string GetUserFacebookProfilePictureURL() {
        return PlayerPrefs.GetString(UP_FACEBOOK_PICTURE_URL, string.Empty);
    }

    public static string GetUserFacebookName() {
        return PlayerPrefs.GetString(UP_FACEBOOK_NAME, string.Empty);
    }

    public static string GetUserFacebookTokenExpiry() {
        return PlayerPrefs.GetString(UP_FACEBOOK_TOKEN_EXPIRY, string.Empty);
    }

    /// <summary>
    /// Writes all five Facebook values together and saves once, so they are stored as one set; the
    /// token expiry is stored as the caller's string unchanged.
    /// </summary>
    public static void SetUserFacebookAttributes (bool isLoggedIn, string name, string facebookId, string tokenExpiry, string profilePictureURL) {
        PlayerPrefs.SetString(UP_IS_USER_FACEBOOK_LOGGED_IN, isLoggedIn == false ? "false" : "true");
        PlayerPrefs.SetString(UP_USER_FACEBOOK_ID, facebookId);
        PlayerPrefs.SetString(UP_FACEBOOK_PICTURE_URL, profilePictureURL);
        PlayerPrefs.SetString(UP_FACEBOOK_TOKEN_EXPIRY, tokenExpiry);
        PlayerPrefs.SetString(UP_FACEBOOK_NAME, name);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Changes only the name, leaving the login flag, id, picture URL and expiry as they were.
    /// </summary>
    public static void SetUserFacebookName(string name) {
        PlayerPrefs.SetString(UP_FACEBOOK_NAME, name);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns four of the five values SetUserFacebookAttributes stores through ref parameters; the
    /// token expiry has its own getter. Missing keys give false or empty strings.
    /// </summary>
    public static void GetUserFacebookAttributes (ref bool isLoggedIn, ref string name, ref string facebookId, ref string profilePictureURL) {
        isLoggedIn = PlayerPrefs.GetString(UP_IS_USER_FACEBOOK_LOGGED_IN, "false") == "true";
        facebookId = PlayerPrefs.GetString(UP_USER_FACEBOOK_ID, string.Empty);
        profilePictureURL = PlayerPrefs.GetString(UP_FACEBOOK_PICTURE_URL, string.Empty);
        name = PlayerPrefs.GetString(UP_FACEBOOK_NAME, string.Empty);
    }

    /// <summary>
    /// The friend list is kept as one opaque string; this class does not split or parse it.
    /// </summary>
    public static void SetFacebookFriendsId (string fbFriends) {
        PlayerPrefs.SetString(UP_FB_FRIENDS, fbFriends);
        PlayerPrefs.Save();
    }

    public static string GetFacebookFriendsId () {
        return PlayerPrefs.GetString(UP_FB_FRIENDS, string.Empty);
    }

    public static void SetFacebookFriendsFetchingDate(string fetchingDate) {
        PlayerPrefs.SetString(UP_FB_FRIENDS_FETCH_DATE, fetchingDate);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Callers can check IsDesignChurnJSONCreated first, since this getter returns an empty string
    /// both when nothing was stored and when an empty JSON was stored.
    /// </summary>
    public static string GetDesignChurnJSON () {
        return PlayerPrefs.GetString(UP_DESIGN_CHURN_JSON, string.Empty);
    }

    public static void SetDesignChurnJSON (string designChurnJSON) {
        PlayerPrefs.SetString(UP_DESIGN_CHURN_JSON, designChurnJSON);
        PlayerPrefs.Save();
    }

    public static bool IsDesignChurnJSONCreated () {
        return PlayerPrefs.GetInt(UP_IS_DESIGN_CHURN_JSON_CREATED, 0) == 1;
    }

    /// <summary>
    /// The flag is kept under its own key and is not set by SetDesignChurnJSON, so callers must set
    /// the two separately.
    /// </summary>
    public static void SetIsDesignChurnJSONCreated (bool value) {
        PlayerPrefs.SetInt(UP_IS_DESIGN_CHURN_JSON_CREATED, value == false ? 0 : 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The key is read twice: once to test for a stored date and once to return it.
    /// </summary>
    public static string GetFacebookFriendsFetchingDate() {
        if (PlayerPrefs.GetString(UP_FB_FRIENDS_FETCH_DATE, string.Empty) != string.Empty) {
            return PlayerPrefs.GetString(UP_FB_FRIENDS_FETCH_DATE);
        } else {
            // With no stored date it returns one month before today at midnight, formatted by
            // DateTime.ToString in the current culture, so a first fetch is treated as a month
            // old. Nothing is saved in that case.
            DateTime today = System.DateTime.Today;
            return today.AddMonths(-1).ToString();
        }
    }

    public static void SetUserLocationFetchingDate(string fetchingDate) {
        PlayerPrefs.SetString(UP_USER_LOCATION_FETCH_DATE, fetchingDate);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Same fallback as GetFacebookFriendsFetchingDate, under its own key: a stored string is
    /// returned as is, otherwise the date one month before today's midnight.
    /// </summary>
    public static string GetUserLocationFetchingDate() {
        if (PlayerPrefs.GetString(UP_USER_LOCATION_FETCH_DATE, string.Empty) != string.Empty) {
            return PlayerPrefs.GetString(UP_USER_LOCATION_FETCH_DATE);
        } else {
            DateTime today = System.DateTime.Today;
            return today.AddMonths(-1).ToString();
        }
    }

    /// <summary>
    /// Uses a readable key name, unlike the other keys in this class.
    /// </summary>
    public static void SetUserLocation(string userLocation) {
        PlayerPrefs.SetString(KEY_USER_LOCATION, userLocation);
        PlayerPrefs.Save();
    }

    public static string GetUserLocation() {
        // A player who never stored a location gets M3Constants.USER_DEFAULT_LOCATION rather than
        // an empty string.
        return PlayerPrefs.GetString(KEY_USER_LOCATION, M3Constants.USER_DEFAULT_LOCATION);
    }
}
