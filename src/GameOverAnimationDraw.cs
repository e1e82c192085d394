/*
 * Declares a GameOverAnimation subclass that adds no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameOverAnimationDraw : GameOverAnimation
{
}
