using System;
using FizzUI.Core;
using PELRERO;
using PELRERO.Constants;

/// <summary>
/// Entry points of the in-game chat: connecting the player at the end of loading, and opening the
/// chat screen from the main menu's Fizz tab. The server's chat flag decides whether there is chat
/// at all.
/// </summary>
public class FizzChatManager {

    /// <summary>
    /// With chat switched off on the server, nothing is connected and loading goes on. Otherwise the
    /// player's device signs in to the chat service with the app's keys, the socket opens, and the
    /// chat screen's root is made so the main menu can follow its closing.
    /// </summary>
    public static void InitializeFizz() {
        if (!ServerConfigurableValues.Instance.IsChatEnabled) {
            return;
        }
        FIZZUISDK.Create();
        FIZZ.Initialize(FIZZConstants.APP_ID, FIZZConstants.APP_SECRET, UserPreferenceManager.GetUserId());
    }

    /// <summary>
    /// Opens the chat screen with the player's rooms.
    /// </summary>
    public static void LaunchFizzChat() {
        FIZZUISDK.Create().Open();
    }
}
