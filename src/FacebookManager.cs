using System;
using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// The player's Facebook session through the Facebook SDK: sign-out, friends' nicks and profile
/// pictures, and the friends leaderboard. One instance serves the game; it starts the SDK when first
/// used.
/// </summary>
public class FacebookManager {

    const string GRAPH_URL = "https://graph.facebook.com/";

    static FacebookManager _instance;

    /// <summary>
    /// Raised when the player signs in to Facebook. No caller starts a Facebook sign-in, so nothing
    /// raises it yet.
    /// </summary>
    public event EventHandler UserLoggedInEvent;

    public static FacebookManager Instance {
        get {
            if (_instance == null) {
                _instance = new FacebookManager();
            }
            return _instance;
        }
    }

    private FacebookManager() {
        if (!FB.IsInitialized) {
            FB.Init();
        }
    }

    public void Logout() {
        FB.LogOut();
    }

    /// <summary>
    /// Example: "1234" gives "https://graph.facebook.com/1234/picture?type=large".
    /// </summary>
    public static string GenerateProfileImageURL(string facebookId) {
        return GRAPH_URL + facebookId + "/picture?type=large";
    }

    /// <summary>
    /// A nick fetched once is kept per Facebook id and answered from there afterwards. When the
    /// SDK answers with an error, completion gets an empty nick.
    /// </summary>
    public void FetchUserNick(string facebookId, Action<string> completion) {
        string userNick = UserPreferenceManager.GetFacebookNick(facebookId);
        if (userNick != string.Empty) {
            completion(userNick);
            return;
        }

        FB.API("/" + facebookId + "?fields=first_name", HttpMethod.GET, (result) => {
            if (string.IsNullOrEmpty(result.Error) && result.ResultDictionary.ContainsKey("first_name")) {
                userNick = result.ResultDictionary["first_name"].ToString();
                UserPreferenceManager.SetFacebookNick(facebookId, userNick);
            }
            completion(userNick);
        });
    }

    /// <summary>
    /// Fills the friends leaderboard from the friends' scores; completion gets false when the player
    /// is not signed in to Facebook or the scores cannot be had.
    /// </summary>
    public void FetchFacebookLeaderboard(Action<bool> completion) {
        if (!FB.IsLoggedIn) {
            completion(false);
            return;
        }
        // The scores of the player and the friends who play, highest first, as Facebook ranks them.
        FB.API("/app/scores?fields=score,user", HttpMethod.GET, (result) => {
            IEnumerable<object> scores = string.IsNullOrEmpty(result.Error) && result.ResultDictionary.ContainsKey("data")
                ? result.ResultDictionary["data"] as IEnumerable<object> : null;
            if (scores == null) {
                completion(false);
                return;
            }
            List<LeaderboardResponse> rows = new List<LeaderboardResponse>();
            foreach (object entry in scores) {
                IDictionary<string, object> score = (IDictionary<string, object>)entry;
                IDictionary<string, object> user = (IDictionary<string, object>)score["user"];
                rows.Add(new LeaderboardResponse(rows.Count + 1, Convert.ToString(user["name"]), Convert.ToInt32(score["score"])));
            }
            M3GameCache.SetLeaderboard(LeaderboardType.Friends, rows);
            completion(true);
        });
    }
}
