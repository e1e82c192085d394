using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The leaderboard: one row per player of the cached board (global, local or friends), in the Rank
/// tab or as a popup over the battle panel. The rows are drawn from M3GameCache on creation and again on ReloadLeaderboard,
/// after a fetch.
/// </summary>
public class LeaderboardPopup : BasePopup {
    public LeaderboardPopupReferences leaderboardPopupReferences;

    LeaderboardType _leaderboardType = LeaderboardType.Global;
    List<LeaderboardCell> _cells = new List<LeaderboardCell>();
    Action<bool> _onCloseCallback;

    public static LeaderboardPopup GetLeaderboardPopup(GameObject parent) {
        LeaderboardPopup popup = (LeaderboardPopup)LeaderboardPopup.Create("LeaderboardPopup", parent);
        popup.ReloadLeaderboard();
        return popup;
    }

    /// <summary>
    /// The callback runs when the popup is closed.
    /// </summary>
    public void SetOnCloseCallback(Action<bool> onCloseCallback) {
        _onCloseCallback = onCloseCallback;
    }

    public void ReloadLeaderboard() {
        foreach (LeaderboardCell cell in _cells) {
            Destroy(cell.gameObject);
        }
        _cells.Clear();
        foreach (LeaderboardResponse row in M3GameCache.GetLeaderboard(_leaderboardType)) {
            _cells.Add(LeaderboardCell.Create(row, leaderboardPopupReferences.rowsContainer));
        }
    }

    /// <summary>
    /// The tab buttons' handler: shows the cached board of the given type.
    /// </summary>
    public void OnLeaderboardTypePressed(LeaderboardType leaderboardType) {
        _leaderboardType = leaderboardType;
        ReloadLeaderboard();
    }

    public void OnClosePressed() {
        if (_onCloseCallback != null) {
            _onCloseCallback(true);
        }
        HideAndDestroy();
    }
}
