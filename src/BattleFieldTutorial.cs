using UnityEngine;

/// <summary>
/// The tutorial battles' guide. The board reads only how far the current tutorial has got (the hint
/// stays off in the first steps); the steps themselves are walked by the tutorial battles' job.
/// </summary>
public class BattleFieldTutorial : MonoBehaviour
{
	public enum TutorialStep
	{
		Step1, Step2, Step3, Step4, Step5, Step6, Step7, Step8, Step9, Step10, Step11, Step12, Step13, Step14, Step15,
		// The steps HeroBrigade's scoring waits for; the tutorial battles' job places them among the others.
		Match3JewelsAttackMove, Match3JewelsLeaderMove, Match3JewelsHealthMove
	}

	public static TutorialStep tutorialStep;

	public static void GemBoardBlock()
	{
		throw new System.NotImplementedException("issue L");
	}

	public static void nextStep()
	{
		throw new System.NotImplementedException("issue L");
	}
}
