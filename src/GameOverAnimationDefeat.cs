/*
 * Declares a GameOverAnimation subclass that adds no members of its own.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameOverAnimationDefeat : GameOverAnimation
{
}
