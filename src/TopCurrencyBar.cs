using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu's top bar: the player's gold and gems, and the player level with the experience
/// toward the next one. The static calls redraw the open menu's bar after the profile changed;
/// outside the main menu there is no bar and they do nothing.
/// </summary>
public class TopCurrencyBar : MonoBehaviour {
    const float COUNT_TIME = 1f;

    public Text goldText;
    public Text gemsText;
    public Text levelText;
    public Text experienceText;
    public Image experienceBar;

    static TopCurrencyBar _instance;

    void Awake() {
        _instance = this;
    }

    void Start() {
        UpdateBarAndProfile();
    }

    void OnDestroy() {
        if (_instance == this) {
            _instance = null;
        }
    }

    public static void UpdateBar() {
        if (_instance == null) {
            return;
        }
        UserProfile userProfile = UserProfile.GetUserProfile();
        _instance.goldText.text = userProfile.Gold.ToString();
        _instance.gemsText.text = userProfile.Gems.ToString();
    }

    public static void UpdateBarAndProfile() {
        if (_instance == null) {
            return;
        }
        UpdateBar();
        _instance.updateProfile();
    }

    /// <summary>
    /// Gold and gems count from the amounts shown to the new ones.
    /// </summary>
    public static void UpdateBarAndProfileWithAnim() {
        if (_instance == null) {
            return;
        }
        UserProfile userProfile = UserProfile.GetUserProfile();
        _instance.countTo(_instance.goldText, userProfile.Gold);
        _instance.countTo(_instance.gemsText, userProfile.Gems);
        _instance.updateProfile();
    }

    void countTo(Text label, int amount) {
        int shown;
        int.TryParse(label.text, out shown);
        DOTween.To(() => shown, value => label.text = Mathf.RoundToInt(value).ToString(), amount, COUNT_TIME);
    }

    /// <summary>
    /// The bar fills from the experience the current level needed to what the next one needs. At
    /// the top level there is no next level: the bar is full.
    /// </summary>
    void updateProfile() {
        UserProfile userProfile = UserProfile.GetUserProfile();
        levelText.text = userProfile.UserLevel.ToString();
        UserExperience currentLevel = UserExperienceUtil.GetCurrentUserExperienceLevel(userProfile);
        UserExperience nextLevel = UserExperienceUtil.GetNextUserExperience(userProfile);
        if (nextLevel.Level == userProfile.UserLevel) {
            experienceText.text = "Max";
            experienceBar.fillAmount = 1f;
        } else {
            experienceText.text = userProfile.UserExperience + "/" + nextLevel.Experience;
            experienceBar.fillAmount = Mathf.Clamp01((float)(userProfile.UserExperience - currentLevel.Experience) / (nextLevel.Experience - currentLevel.Experience));
        }
    }
}
