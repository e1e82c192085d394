/*
 * Answers level and HP questions from an experience table keyed by level number, loaded once in
 * the static constructor. Each parameterless method fetches the current profile and passes it to
 * its profile overload. The current and next lookups index the table with UserLevel and UserLevel
 * + 1, falling back to the current row at the top level. The max checks compare against the row
 * stored under UseExperienceMaxLevel.
 */
using ObvaTix;
using System.Collections.Generic;
using UnityEngine;

public class UserExperienceUtil {
    /// <summary>
    /// This is the key of the top row, read by both max checks; if the key is absent from the
    /// table, they throw KeyNotFoundException.
    /// </summary>
    public static int UseExperienceMaxLevel = -1;

    static Dictionary<int, UserExperience> dictUserExperience;

    static UserExperienceUtil() {
        dictUserExperience = DBManager.getUserExperienceData();
    }

    public static UserExperience GetCurrentUserExperienceLevel() {
        UserProfile userProfile = UserProfile.GetUserProfile();
        return GetCurrentUserExperienceLevel(userProfile);
    }
    public static UserExperience GetCurrentUserExperienceLevel(UserProfile userProfile) {
        // Returns null rather than throwing when the level has no row.
        if (dictUserExperience.ContainsKey(userProfile.UserLevel)) {
            return dictUserExperience[userProfile.UserLevel];
        }
        return null;
    }
    public static UserExperience GetNextUserExperience() {
        UserProfile userProfile = UserProfile.GetUserProfile();
        return GetNextUserExperience(userProfile);
    }

    public static UserExperience GetNextUserExperience(UserProfile userProfile) {
        if (dictUserExperience.ContainsKey(userProfile.UserLevel + 1)) {
            return dictUserExperience[userProfile.UserLevel + 1];
        }
        // At the highest level the current row comes back, so callers detect the top by an equal
        // Level.
        return dictUserExperience[userProfile.UserLevel];
    }

    public static bool IsUserAtMaxLevel() {
        UserProfile userProfile = UserProfile.GetUserProfile();
        return IsUserAtMaxLevel(userProfile);
    }
    public static bool IsUserAtMaxLevel(UserProfile userProfile) {
        UserExperience usrExpObj = dictUserExperience[UseExperienceMaxLevel];
        return usrExpObj.Level == userProfile.UserLevel;
    }

    public static bool IsUserAtMaxExperience() {
        UserProfile userProfile = UserProfile.GetUserProfile();
        return IsUserAtMaxExperience(userProfile);
    }

    public static bool IsUserLevelUpAvailable() {
        UserProfile userProfile = UserProfile.GetUserProfile();
        return IsUserLevelUpAvailable(userProfile);
    }

    /// <summary>
    /// Example: level 3 with 500 experience and a level-4 row needing 450 returns true; at the top
    /// level the next row is level 3 itself, so the result is false.
    /// </summary>
    public static bool IsUserLevelUpAvailable(UserProfile userProfile) {
        if (!IsUserAtMaxExperience(userProfile)) {
            UserExperience nextUserExpItem = GetNextUserExperience(userProfile);
            if (nextUserExpItem.Level != userProfile.UserLevel) {
                if (userProfile.UserExperience >= nextUserExpItem.Experience) {
                    return true;
                }
            }
        }

        return false;
    }
    public static bool IsUserAtMaxExperience(UserProfile userProfile) {
        UserExperience usrExpObj = dictUserExperience[UseExperienceMaxLevel];
        // Only an exact match counts as max experience.
        return userProfile.UserExperience == usrExpObj.Experience;
    }

    public static int GetUserHPTileValue() {
        UserProfile userProfile = UserProfile.GetUserProfile();

        if (userProfile != null) {
            return UserExperienceUtil.GetUserHPTileValue(userProfile.UserLevel);
        }
        else {
            return 15;
        }
    }
    public static int GetUserHPTileValue(int userLevel) {
        return dictUserExperience[userLevel].HpTile;
    }

    public static int GetUserNextHPTileValue() {
        int userLevel = UserProfile.GetUserProfile().UserLevel;
        if (dictUserExperience.ContainsKey(userLevel + 1)) {
            return dictUserExperience[userLevel + 1].HpTile;
        }
        else {
            // With no next-level row, the current HP value is reported as the next one.
            return dictUserExperience[userLevel].HpTile;
        }
    }
}
