using UnityEngine;

/// <summary>
/// Game Center on iPhone, the platform account Unity's Social API signs in to there.
/// </summary>
public class GameCenterService {

    /// <summary>
    /// True when the player is already signed in to Game Center.
    /// </summary>
    public bool IsLoggedIn {
        get { return Social.localUser.authenticated; }
    }
}
