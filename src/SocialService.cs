using System;
using UnityEngine;

/// <summary>
/// The platform's social sign-in (the platform's own player account, reached through Unity's Social
/// API). One instance serves the game; SocialId is the signed-in player's id once Login has
/// succeeded.
/// </summary>
public class SocialService {

    static SocialService _socialService;

    public string SocialId { get; private set; }

    public static SocialService GetSocialService() {
        if (_socialService == null) {
            _socialService = new SocialService();
        }
        return _socialService;
    }

    /// <summary>
    /// Signs the player in and reports whether that worked; SocialId is set before completion runs.
    /// </summary>
    public void Login(Action<bool> completion) {
        Social.localUser.Authenticate((isLoggedIn) => {
            SocialId = isLoggedIn ? Social.localUser.id : string.Empty;
            completion(isLoggedIn);
        });
    }
}
