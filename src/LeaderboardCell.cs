using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the leaderboard: the prefab "Prefabs/LeaderboardCell" showing a player's place, name
/// and trophies.
/// </summary>
public class LeaderboardCell : MonoBehaviour {
    const string PREFAB_PATH = "Prefabs/LeaderboardCell";

    public Text rankText;
    public Text nickText;
    public Text trophiesText;

    public static LeaderboardCell Create(LeaderboardResponse row, Transform parent) {
        GameObject cellObject = Instantiate(Resources.Load<GameObject>(PREFAB_PATH), parent, false);
        LeaderboardCell cell = cellObject.GetComponent<LeaderboardCell>();
        cell.rankText.text = row.Rank.ToString();
        cell.nickText.text = row.Nick;
        cell.trophiesText.text = row.Trophies.ToString();
        return cell;
    }
}
