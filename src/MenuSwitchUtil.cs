/*
 * Reveals the panel a menu swipe moves toward: Left shows leftView, while Right and None both show
 * rightView, and a null panel is skipped. The start and end of a transition do the same.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuSwitchUtil : MonoBehaviour
{
	public enum Direction
	{
		Left,
		Right,
		None
	}

	public static void TransitionStarted(Direction direction, BasePanel currentView, BasePanel leftView, BasePanel rightView)
	{
		if (direction == Direction.Left)
		{
			if (leftView != null)
			{
				leftView.ShowChild();
			}
		}
		else
		{
			if (rightView != null)
			{
				rightView.ShowChild();
			}
		}
	}

	public static void TransitionEnded(Direction direction, BasePanel currentView, BasePanel leftView, BasePanel rightView)
	{
		if (direction == Direction.Left)
		{
			if (leftView != null)
			{
				leftView.ShowChild();
			}
		}
		else
		{
			if (rightView != null)
			{
				rightView.ShowChild();
			}
		}
	}
}
