/*
 * Loads the global and local leaderboards into the game cache with one web request and, for a
 * Facebook-logged-in user, the Facebook leaderboard, reporting completion once its two slots are
 * counted off.
 */
using System.Collections.Generic;
using System;

public class FetchLeaderboardData : FetchData
{

    const int totalServerRequestCount = 2;
    FacebookManager _facebookManager;

    public FetchLeaderboardData(FacebookManager facebookManager)
    {
        _facebookManager = facebookManager;
        SetRequestCount(totalServerRequestCount);
    }


    public void FetchData(Action<bool> fetchDataCompletion)
    {
        SetFetchDataCompletion(fetchDataCompletion);

        _fetchLeaderboardData();
    }



    #region Private Methods
    private void _fetchLeaderboardData()
    {
        // Both board names go in one comma-separated request, and the parsed dictionary is keyed
        // by the same names that are looked up below.
        var leaderboardNames = M3Utils.GetLeaderboardName(LeaderboardType.Global) + "," + M3Utils.GetLeaderboardName(LeaderboardType.Local);
        WebAPIManager.GetLeaderboard(leaderboardNames, (response) =>
        {
            LeaderboardType[] leaderboardTypes = { LeaderboardType.Global, LeaderboardType.Local };

            Dictionary<string, List<LeaderboardResponse>> leaderboardResponseDic = APIResponseManager.ParseLeaderboardsResponse(response);

            foreach (var type in leaderboardTypes)
            {
                var leaderboardType = M3Utils.GetLeaderboardName(type);

                // A board the response lacks leaves the cached one as it is; the decrement still follows.
                M3GameCache.SetLeaderboard(type, leaderboardResponseDic.ContainsKey(leaderboardType) ? leaderboardResponseDic[leaderboardType] : null);
            }

            DecrementAndCheckForCompletion();
        });

        // Without a Facebook login the second slot is counted off at once and synchronously, so
        // completion then waits only on the web leaderboard callback.
        if (UserPreferenceManager.IsUserFacebookLoggedIn())
        {
            _facebookManager.FetchFacebookLeaderboard((bool status) =>
            {
                DecrementAndCheckForCompletion();
            });
        }
        else
        {
            DecrementAndCheckForCompletion();
        }
    }
    #endregion
}
