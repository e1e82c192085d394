/*
 * Runs the level-up overlay. ShowUserLevelUp loads the UserLevelUp prefab under the main camera
 * object and hands it the profile. setData shows the old level, raises it, shows the new level's
 * HP and refreshes the currency bar. StopAnimation pauses the animator and arms a tap that resumes
 * it; OnAnimationCompleted destroys the overlay.
 */
using ObvaTix;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UserLevelUpController : MonoBehaviour, IPointerDownHandler {
    public Animator animator;
    public Text userExeperienceText;
    public Text hpText;

    private UserProfile userProfile;
    bool isLevelUpAnimationCompleted = false;

    public static void ShowUserLevelUp(UserProfile userProfile) {
        GameObject canvases = Camera.main.gameObject;

        GameObject levelUpCanvas = Instantiate(Resources.Load("Prefabs/UserLevelUp")) as GameObject;
        // Passing false keeps the prefab's local layout rather than its world position; scale and
        // anchored position are then reset to fit the parent.
        levelUpCanvas.transform.SetParent(canvases.transform, false);
        levelUpCanvas.transform.localScale = Vector3.one;

        RectTransform levelUpCanvasRect = levelUpCanvas.GetComponent<RectTransform>();
        levelUpCanvasRect.anchoredPosition3D = Vector3.zero;

        UserLevelUpController userLevelUpController = levelUpCanvas.GetComponent<UserLevelUpController>();
        userLevelUpController.setData(userProfile);
    }

    void setData(
        UserProfile userProfile
        ) {
        this.userProfile = userProfile;
        userExeperienceText.text = userProfile.UserLevel.ToString();
        // Order matters: the old level is shown before the increment, and the HP lookup comes
        // after it, so it reads the new level's row through UserProfile.GetUserProfile().
        userProfile.IncrementUserLevel();
        UserExperience userExpObj = UserExperienceUtil.GetCurrentUserExperienceLevel();
        int hpTileUpdate = userExpObj.HpTile;
        hpText.text = "HP Increased to " + hpTileUpdate;
        TopCurrencyBar.UpdateBarAndProfileWithAnim();
    }

    public void OnLevelUpgraded() {
        userExeperienceText.text = userProfile.UserLevel.ToString();
    }

    public void StopAnimation() {
        animator.enabled = false;
        isLevelUpAnimationCompleted = true;        
    }

    public void OnPointerDown(PointerEventData pointerData) {
        if (isLevelUpAnimationCompleted) {
            // Disarming first means repeated taps resume the animator only once per stop.
            isLevelUpAnimationCompleted = !isLevelUpAnimationCompleted;
            SoundManager.PlaySoundUI("General_Taps");
            animator.enabled = true;            
        }
    }

    public void OnAnimationCompleted() {
        Destroy(gameObject);
    }
}
