using UnityEngine;

/// <summary>
/// The tutorial battles' guide, a static state machine like MainMenuTutorial. The first battle
/// shows a welcome, then asks for three moves (attack jewels, the leader's colour, hearts): the
/// board opens for each and HeroBrigade's scoring blocks it again and moves on; then the fight.
/// The second battle asks the player to charge a hero (CardHeroManaView moves on when a bar is
/// full) and use its skill (CardHero moves on), then the fight. The AI waits until the fight.
/// </summary>
public class BattleFieldTutorial : TutorialController
{
	/// <summary>
	/// In order: the first battle's steps up to Step9 (its fight), then the second battle's up to
	/// Step15 (its fight); JewelHint keeps the hint off before those.
	/// </summary>
	public enum TutorialStep
	{
		Step1,
		Match3JewelsAttackMove,
		Match3JewelsLeaderMove,
		Match3JewelsHealthMove,
		Step9,
		Step10,
		Step11,
		Step15
	}

	public static TutorialStep tutorialStep;

	static TutorialBubble currentBubble;

	/// <summary>The frame the step was shown in: heroes filling up together move on once.</summary>
	static int shownInFrame = -1;

	/// <summary>
	/// Shows the step's bubble. A welcome or fight bubble waits for its tap with the board blocked;
	/// at a move step the board is open and the move moves on.
	/// </summary>
	public static void showStep(TutorialStep step)
	{
		tutorialStep = step;
		shownInFrame = Time.frameCount;
		BattleFieldTutorialReference reference = BattleFieldTutorialReference.Instance;
		TutorialBubble bubble = (TutorialBubble)reference.steps[(int)step].view;
		if (currentBubble != null && currentBubble != bubble && currentBubble.isActiveAndEnabled)
		{
			currentBubble.Hide();
		}
		currentBubble = bubble;
		switch (step)
		{
			case TutorialStep.Step1:
				reference.EnableBlocker();
				bubble.callback = nextStep;
				break;
			case TutorialStep.Step9:
			case TutorialStep.Step15:
				reference.EnableBlocker();
				bubble.callback = startFight;
				break;
			default:
				reference.DisableBlocker();
				bubble.callback = null;
				break;
		}
		bubble.gameObject.transform.parent.gameObject.SetActive(true);
		bubble.Show(null);
	}

	/// <summary>
	/// Moves on from a step that has a next one (not in the frame it was shown in); the fight steps
	/// end the guide.
	/// </summary>
	public static void nextStep()
	{
		if (shownInFrame == Time.frameCount)
		{
			return;
		}
		switch (tutorialStep)
		{
			case TutorialStep.Step1:
				showStep(TutorialStep.Match3JewelsAttackMove);
				break;
			case TutorialStep.Match3JewelsAttackMove:
				showStep(TutorialStep.Match3JewelsLeaderMove);
				break;
			case TutorialStep.Match3JewelsLeaderMove:
				showStep(TutorialStep.Match3JewelsHealthMove);
				break;
			case TutorialStep.Match3JewelsHealthMove:
				showStep(TutorialStep.Step9);
				break;
			case TutorialStep.Step10:
				showStep(TutorialStep.Step11);
				break;
			case TutorialStep.Step11:
				showStep(TutorialStep.Step15);
				break;
		}
	}

	/// <summary>
	/// A move of the tutorial was made: the board takes no more touches until the next step.
	/// </summary>
	public static void GemBoardBlock()
	{
		BattleFieldTutorialReference.Instance.EnableBlocker();
	}

	/// <summary>
	/// The guided part is over: the board opens and the AI starts at the tutorial's pace.
	/// </summary>
	static void startFight()
	{
		BattleFieldTutorialReference reference = BattleFieldTutorialReference.Instance;
		reference.DisableBlocker();
		reference.DisableDimmer();
		reference.battleField.brigade1.opponentBrigade.StartAIForTutorial();
	}
}
