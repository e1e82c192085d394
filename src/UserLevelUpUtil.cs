/*
 * Shows the level-up overlay for the current profile only when its experience reaches the next
 * level's threshold.
 */
using ObvaTix;
using UnityEngine;


public class UserLevelUpUtil {

    public static void CheckAndShowLevelUpAnimation() {
        if (UserExperienceUtil.IsUserLevelUpAvailable()) {
            UserProfile userProfile = UserProfile.GetUserProfile();
            UserLevelUpController.ShowUserLevelUp(userProfile);
        }
    }
}
