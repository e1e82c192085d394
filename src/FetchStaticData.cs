/*
 * Runs the startup fetches: server time into the game cache, the user's location when the stored
 * fetch date is old enough, then the leaderboards through a nested FetchLeaderboardData, and, on a
 * separate call, the database meta check and download. Each step counts off the same countdown set
 * in the constructor. The server-time and location requests start together, and the leaderboard
 * fetch starts only after the location step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Five slots: server time, location, leaderboard, and two from the database check. Those last two
/// only arrive when DownloadDatabase is called.
/// </summary>
public class FetchStaticData : FetchData
{

    const int totalServerRequestCount = 5;
    FacebookManager _facebookManager;
    FetchLeaderboardData _fetchLeaderboardData;

    public FetchStaticData(FacebookManager facebookManager)
    {
        SetRequestCount(totalServerRequestCount);
        _facebookManager = facebookManager;
        _fetchLeaderboardData = new FetchLeaderboardData(_facebookManager);
    }


    public void FetchData(Action<bool> fetchDataCompletion)
    {
        SetFetchDataCompletion(fetchDataCompletion);

        _fetchStaticData();
    }

    public void DownloadDatabase(Action downloadCompleted)
    {
        checkAndDownloadDatabase((bool status) =>
        {
            downloadCompleted();
        });
    }

    #region Private Methods
    private void _fetchStaticData()
    {
        WebAPIManager.GetServerTime((Dictionary<string, object> serverTimeResponse) =>
        {
            // An invalid response leaves the cached server time unchanged but still counts off its
            // slot.
            if (APIResponseManager.IsValidResponse(serverTimeResponse))
            {
                int serverTime = APIResponseManager.ParseServerTimeResponse(serverTimeResponse);

                M3GameCache.SetServerTime(serverTime);
            }
            DecrementAndCheckForCompletion();
        });
        string lastUserLocationFetchDate = UserPreferenceManager.GetUserLocationFetchingDate();
        // Past dates give a negative day count, hence the absolute value below: a fetch 10 days
        // ago gives -10, so with a frequency of 7 the location is fetched again. A null stored
        // date converts to DateTime.MinValue and forces a fetch.
        int dayCountSinceLastUserLocationFetch = (Convert.ToDateTime(lastUserLocationFetchDate) - System.DateTime.Now).Days;
        if (Mathf.Abs(dayCountSinceLastUserLocationFetch) > ServerConfigurableValues.Instance.UserLocationFetchFrequency)
        {
            WebAPIManager.GetUserLocation((locationResponse) =>
            {
                UserPreferenceManager.SetUserLocationFetchingDate(System.DateTime.Now.ToString());
                string location = APIResponseManager.ParseUserLocation(locationResponse);

                UserPreferenceManager.SetUserLocation(location);

                DecrementAndCheckForCompletion();
                fetchLeaderboard();
            });
        }
        else
        {
            DecrementAndCheckForCompletion();
            fetchLeaderboard();
        }
    }

    private void checkAndDownloadDatabase(Action<bool> completion)
    {
        WebAPIManager.GetMetaInfo((Dictionary<string, object> response) =>
        {
            // Counts the meta request itself; the second decrement follows the hash check, the
            // download, or an invalid meta response.
            DecrementAndCheckForCompletion();
            if (APIResponseManager.IsValidResponse(response))
            {
                string dbPath = string.Empty;
                string dbMD5Hash = string.Empty;

                // Both strings start empty because ref arguments must be assigned before the call.
                APIResponseManager.ParseMetaInfoResponse(response, ref dbPath, ref dbMD5Hash);

                if (!StoreManager.Instance.CheckDatabaseHash(dbMD5Hash))
                {
                    StoreManager.Instance.DownloadDatabase(dbPath, (databaseDownloadedResponse) =>
                    {
                        StoreManager.Instance.SetDBHash(dbMD5Hash);
                        // Because the decrement comes before completion(true), if this is the last
                        // slot the FetchData completion runs before downloadCompleted.
                        DecrementAndCheckForCompletion();
                        completion(true);
                    });
                }
                else
                {
                    DecrementAndCheckForCompletion();
                    completion(true);
                }

            }
            else
            {
                // No meta info: the second slot is counted off too, and loading goes on with the
                // database already stored.
                DecrementAndCheckForCompletion();
                completion(false);
            }
        });
    }

    private void fetchLeaderboard()
    {
        // This callback runs inside the nested instance's lock and decrements here under the same
        // static lock; Monitor locks are reentrant, so this does not deadlock on one thread.
        _fetchLeaderboardData.FetchData((bool status) =>
        {
            DecrementAndCheckForCompletion();
        });
    }
    #endregion
}
