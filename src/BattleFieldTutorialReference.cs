using System;
using UnityEngine;

/// <summary>
/// The battle scene's tutorial object: its bubbles (one per BattleFieldTutorial.TutorialStep), the
/// blocker over the board and the dimmer. In the first two training battles it marks the board's
/// tutorial flags and walks the steps from the battle's start; at the end of each training battle
/// it marks the battle's checkpoint (the third also ends the tutorial). In other battles it is off.
/// </summary>
public class BattleFieldTutorialReference : BaseTutorialReference
{
	public BattleField battleField;
	public TutorialBubbleData[] steps;

	TutorialCheckpoint battle;

	public static BattleFieldTutorialReference Instance
	{
		get { return FindObjectOfType<BattleFieldTutorialReference>(); }
	}

	void Awake()
	{
		foreach (TutorialBubbleData step in steps)
		{
			step.gameObject.SetActive(false);
		}
		DisableBlocker();
		DisableDimmer();
		if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle))
		{
			battle = TutorialCheckpoint.FirstBattle;
			battleField.firstBattleTutorial = true;
		}
		else if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.SecondBattle))
		{
			battle = TutorialCheckpoint.SecondBattle;
			battleField.secondBattleTutorial = true;
		}
		else if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.ThirdBattle))
		{
			battle = TutorialCheckpoint.ThirdBattle;
		}
		else
		{
			gameObject.SetActive(false);
			return;
		}
		Events.EventManager.Instance.GameStartEventHandler += OnGameStart;
		Events.EventManager.Instance.GameEndEventHandler += OnGameEnd;
	}

	void OnDestroy()
	{
		if (Events.EventManager.Instance)
		{
			Events.EventManager.Instance.GameStartEventHandler -= OnGameStart;
			Events.EventManager.Instance.GameEndEventHandler -= OnGameEnd;
		}
	}

	void OnGameStart(object sender, EventArgs args)
	{
		if (battle == TutorialCheckpoint.FirstBattle)
		{
			EnableDimmer();
			BattleFieldTutorial.showStep(BattleFieldTutorial.TutorialStep.Step1);
		}
		else if (battle == TutorialCheckpoint.SecondBattle)
		{
			EnableDimmer();
			BattleFieldTutorial.showStep(BattleFieldTutorial.TutorialStep.Step10);
		}
	}

	void OnGameEnd(object sender, EventArgs args)
	{
		CancelInvoke("nextStep");
		DisableBlocker();
		DisableDimmer();
		TutorialController.MarkCompleteTutorialForStep(battle);
		if (battle == TutorialCheckpoint.ThirdBattle)
		{
			TutorialController.MarkCompleteTutorialForStep(TutorialCheckpoint.TutorialEnd);
		}
	}

	public void nextStep()
	{
		BattleFieldTutorial.nextStep();
	}
}
