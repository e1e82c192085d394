/*
 * Fetches a nickname and profile picture, or only the picture, for a Facebook id, each chaining a
 * generated profile-image URL through an image download into the caller's callback.
 */
using System;



public class FetchFriendsData : FetchData
{

    const int totalServerRequestCount = 4;

    FacebookManager _facebookManager;



    public FetchFriendsData()
    {
        _facebookManager = FacebookManager.Instance;
    }


    public void FetchUserInfo(string facebookId, Action<string, string> fetchDataCompletion)
    {

        // When the user isn't logged in to Facebook, fetchDataCompletion is never invoked.
        if (UserPreferenceManager.IsUserFacebookLoggedIn())
        {
            _facebookManager.FetchUserNick(facebookId, (userNick) =>
            {
                string profileImageURL = FacebookManager.GenerateProfileImageURL(facebookId);
                M3Utils.Instance.DownloadImage(facebookId, profileImageURL, (bool status, string imagePath) =>
                {
                    // The nickname is held from the outer callback until the download finishes;
                    // the download status is not passed on.
                    fetchDataCompletion(userNick, imagePath);
                });
            });
        }
    }
    public void FetchProfileImage(string facebookId, Action<string> fetchDataCompletion)
    {
        string profileImageURL = FacebookManager.GenerateProfileImageURL(facebookId);
        M3Utils.Instance.DownloadImage(facebookId, profileImageURL, (bool status, string imagePath) =>
        {
            fetchDataCompletion(imagePath);
        });
    }

}
