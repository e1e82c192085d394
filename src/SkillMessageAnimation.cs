/*
 * Deactivates its own GameObject whenever EndAnimation is called on it.
 */
using UnityEngine;

public class SkillMessageAnimation : MonoBehaviour {
    public void EndAnimation()
    {
        this.gameObject.SetActive(false);
    }
}
