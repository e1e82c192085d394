using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store of tutorial checkpoints: which steps the player has done, kept in PlayerPrefs so they
/// survive a restart, and which steps each step waits for.
/// </summary>
public class BaseTutorialController
{
	const string KEY_TUTORIAL_CHECKPOINT = "TUTORIAL_CHECKPOINT_";

	static Dictionary<TutorialCheckpoint, TutorialCheckpoint[]> prerequisites = new Dictionary<TutorialCheckpoint, TutorialCheckpoint[]>();

	protected static void addPrerequisite(TutorialCheckpoint step, TutorialCheckpoint[] stepPrerequisites)
	{
		prerequisites[step] = stepPrerequisites;
	}

	/// <summary>
	/// A step shows while it is not done. Unless ignorePreRequisites, every step it waits for must
	/// be done as well.
	/// </summary>
	protected static bool shouldShowTutorialForStep(TutorialCheckpoint step, bool ignorePreRequisites)
	{
		if (isComplete(step))
			return false;
		if (!ignorePreRequisites && prerequisites.ContainsKey(step))
		{
			foreach (TutorialCheckpoint prerequisite in prerequisites[step])
			{
				if (!isComplete(prerequisite))
					return false;
			}
		}
		return true;
	}

	/// <summary>
	/// With includePreRequisites, the steps it waits for are marked done too, down the chain.
	/// </summary>
	protected static void markCompleteTutorialForStep(TutorialCheckpoint step, bool includePreRequisites)
	{
		PlayerPrefs.SetInt(KEY_TUTORIAL_CHECKPOINT + step, 1);
		PlayerPrefs.Save();
		if (includePreRequisites && prerequisites.ContainsKey(step))
		{
			foreach (TutorialCheckpoint prerequisite in prerequisites[step])
			{
				markCompleteTutorialForStep(prerequisite, true);
			}
		}
	}

	/// <summary>
	/// Marks every step done, so no tutorial shows again.
	/// </summary>
	public static void SkipTutorial()
	{
		foreach (TutorialCheckpoint step in Enum.GetValues(typeof(TutorialCheckpoint)))
		{
			markCompleteTutorialForStep(step, false);
		}
	}

	static bool isComplete(TutorialCheckpoint step)
	{
		return PlayerPrefs.GetInt(KEY_TUTORIAL_CHECKPOINT + step, 0) == 1;
	}
}
