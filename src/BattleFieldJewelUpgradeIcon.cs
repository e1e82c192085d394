/*
 * Shows a jewel's upgrade icon and loops an iTween animation chosen by the jewel's break type.
 * setSprite swaps the sprite, stops the coroutine it last started, then starts a new one for the
 * given type. Types without a case leave the icon still. Each animation repeats every three
 * seconds until the next setSprite call.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;


public class BattleFieldJewelUpgradeIcon : MonoBehaviour {
    public Image upgradeIcon;
    private JewelBreakType type;
    /// <summary>
    /// Keeps the running enumerator so setSprite can stop that same coroutine before starting
    /// another; without it, the loops would stack.
    /// </summary>
    private IEnumerator animationMethod;
    /// <summary>
    /// Only hides or shows the image; any running animation coroutine keeps going.
    /// </summary>
    public void setEnabled(bool val){
        upgradeIcon.enabled = val;
    }
    public void setSprite(Sprite val, JewelBreakType breakType = JewelBreakType.None){
        upgradeIcon.sprite = val;
        type = breakType;
        if (animationMethod != null) {
            StopCoroutine (animationMethod);
        }
        animationMethod = null;
        // Column eliminators bob vertically, row eliminators bob horizontally, and the other
        // listed special types pulse in scale; None gets no animation.
        switch (breakType) {
        case JewelBreakType.CubeBombBreak:
            animationMethod = AnimationPunchScale ();
            break;
        case JewelBreakType.RowEliminator:
            animationMethod = AnimationRowEliminator ();
            break;
        case JewelBreakType.ColumnEliminator:
            animationMethod = AnimationColumnEliminator ();
            break;
        case JewelBreakType.RowAndColumnEliminator:
            animationMethod = AnimationPunchScale ();
            break;
        case JewelBreakType.DiagonalEliminator:
            animationMethod = AnimationPunchScale ();
            break;
        case JewelBreakType.JewelEliminator:
            animationMethod = AnimationPunchScale ();
            break;
        default:
            animationMethod = null;
            break;
        }
        if (animationMethod != null) {
            StartCoroutine (animationMethod);
        }
    }
    private IEnumerator AnimationColumnEliminator(){
        float t = 0.5f;
        while (true) {
            iTween.MoveTo (upgradeIcon.gameObject, iTween.Hash ("y", 32.0f, "time", t, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
            // Rises to local y 32, then a second tween starting 0.1 s later pulls it back to y 16.
            iTween.MoveTo (upgradeIcon.gameObject, iTween.Hash ("y", 16.0f, "time", t, "islocal", true, "easetype", iTween.EaseType.easeOutElastic, "delay", 0.1f));
            yield return new WaitForSeconds (3.0f);
        }
    }
    private IEnumerator AnimationRowEliminator(){
        float t = 0.5f;
        while (true) {
            iTween.MoveTo (upgradeIcon.gameObject, iTween.Hash ("x", 30.0f, "time", t, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
            // Same pattern on x: out to 30, back to 16.
            iTween.MoveTo (upgradeIcon.gameObject, iTween.Hash ("x", 16.0f, "time", t, "islocal", true, "easetype", iTween.EaseType.easeOutElastic, "delay", 0.1f));
            yield return new WaitForSeconds (3.0f);
        }
    }
   private IEnumerator AnimationPunchScale(){
        float t = 0.6f;
        while (true) {
            // A 0.6 s scale punch, repeated after each 3 s wait.
            iTween.PunchScale(upgradeIcon.gameObject, iTween.Hash( "x", 1.01f, "y", 1.01f, "time", t, "islocal", true, "easetype", iTween.EaseType.easeInOutElastic));
            yield return new WaitForSeconds(3.0f);
        }
    }
}
