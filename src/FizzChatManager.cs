using System;

/// <summary>
/// Entry points of the in-game chat: connecting the player at the end of loading, and opening the
/// chat screen from the main menu's Fizz tab. The server's chat flag decides whether there is chat
/// at all.
/// </summary>
public class FizzChatManager {

    /// <summary>
    /// With chat switched off on the server, nothing is connected and loading goes on.
    /// </summary>
    public static void InitializeFizz() {
        if (!ServerConfigurableValues.Instance.IsChatEnabled) {
            return;
        }
        throw new NotImplementedException("issue M");
    }

    public static void LaunchFizzChat() {
        throw new NotImplementedException("issue M");
    }
}
