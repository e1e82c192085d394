/*
 * Finds the child TutorialBubble in Awake and exposes it as view.
 */
using UnityEngine;

public class TutorialBubbleData : MonoBehaviour
{
    public BaseTutorialView view;
    void Awake()
    {
        view = GetComponentInChildren<TutorialBubble>();
    }
}
