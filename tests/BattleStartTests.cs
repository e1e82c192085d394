/*
 * Follows the player from the main menu into battle: a search that finds nobody and ends against
 * the AI, a cancelled search, and the rejoin of a saved room after a restart. It then follows a
 * new player's tutorial from the first training battle through the chest and the hero upgrade to
 * the second battle. RunUntil steps frames until a condition holds, Log copies Player.Output into
 * a list for counting matchmaker lines, and Tap waits for a bubble's text before tapping it. The
 * tutorial tests set PlayerPrefs checkpoints and server chests, then reload the game through
 * Fresh.Restart and the Loading scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EngineStandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	[Collection("game")]
	public class BattleStartTests
	{
		static void RunUntil(Func<bool> done, int frames = 2000)
		{
			for (int frame = 0; frame < frames && !done(); frame++)
				Player.Frame();
			// Asserting after the loop makes a condition that is not met within the cap fail the
			// test instead of running on; the default cap is 2000 frames.
			Assert.True(done());
		}

		static List<string> Log()
		{
			var lines = new List<string>();
			Action<string> output = Player.Output;
			// The previous Output still gets every line. Lines are captured only from this call
			// on, and each call wraps one more layer.
			Player.Output = line => { lines.Add(line); output(line); };
			return lines;
		}

		static string Status()
		{
			return Host.Game.Find("statusText").GetComponent<Text>().text;
		}

		[Fact]
		public void NobodyFoundTheSearchEndsInABattleAgainstTheAIThatIsNotRejoinable()
		{
			Fresh.MainMenu();
			List<string> log = Log();
			UnityEngine.Object.FindObjectOfType<BattlePanel>().onStartPressed();
			Player.Run(1f);
			Assert.Equal("Searching for\nOpponent...", Status());
			// The trophy window is tried twice, widened once, then the player hosts and waits.
			Assert.Equal(2, log.Count(l => l.Contains("searching with limits")));
			Assert.True(PhotonNetwork.inRoom);
			Player.Run(5f);
			Assert.Equal("Patrolling...", Status());
			RunUntil(() => Player.ActiveScene == "BattleField" && UnityEngine.Object.FindObjectOfType<BattleField>() != null);
			Player.Run(0.5f);
			Assert.True(UnityEngine.Object.FindObjectOfType<BattleField>().player2.isAIPlayer);
			Assert.True(M3MatchMaker.IS_AI_MATCH);
			M3MatchMaker.ReadRoomNameAndTime(out string room, out bool rejoin);
			// An AI battle gives nothing to rejoin, as the end of the rejoin test also checks.
			Assert.False(rejoin);
		}

		[Fact]
		public void ACancelledSearchStaysInTheMainMenu()
		{
			Fresh.MainMenu();
			UnityEngine.Object.FindObjectOfType<BattlePanel>().onStartPressed();
			Player.Run(3f);
			UnityEngine.Object.FindObjectOfType<LoadingView>().OnButtonPressed();
			// The long wait after the cancel checks that no battle scene opens late from the
			// search.
			Player.Run(30f);
			Assert.Equal("MainMenu", Player.ActiveScene);
			Assert.False(Host.Game.Find("loadingPanel").activeInHierarchy);
		}

		[Fact]
		public void ARestartDuringAPlayersBattleRejoinsItsRoomUntilFifteenSecondsBeforeItsEnd()
		{
			Fresh.MainMenu();
			// The room counts as a player's battle and ends 60000 ms, one minute, after the server
			// time of the save.
			M3MatchMaker.IS_AI_MATCH = false;
			M3MatchMaker.SaveRoomNameAndTime("room7", PhotonNetwork.ServerTimestamp + 60000);
			Fresh.Restart();
			Player.LoadSceneNow("Loading");
			Player.Run(5f);
			List<string> log = Log();
			UnityEngine.Object.FindObjectOfType<BattlePanel>().onStartPressed();
			Player.Run(1f);
			// The saved room is joined by name instead of a new search.
			Assert.Equal("Searching for\nOpponent...", Status());
			Assert.DoesNotContain(log, l => l.Contains("searching with limits"));
			M3MatchMaker.ReadRoomNameAndTime(out string room, out bool rejoin);
			Assert.True(rejoin);
			Assert.Equal("room7", room);

			// From 15 s before the end, and in an AI battle, there is nothing to rejoin.
			Player.Run(46f);
			M3MatchMaker.ReadRoomNameAndTime(out room, out rejoin);
			Assert.False(rejoin);
			// An AI match saved with a full minute left still reports no rejoin.
			M3MatchMaker.IS_AI_MATCH = true;
			M3MatchMaker.SaveRoomNameAndTime("room8", PhotonNetwork.ServerTimestamp + 60000);
			M3MatchMaker.ReadRoomNameAndTime(out room, out rejoin);
			Assert.False(rejoin);
		}

		/// <summary>A new player who picked Pyra, in the first training battle.</summary>
		static BattleField TrainingBattle()
		{
			Fresh.Game(5);
			Host.Game.Find("Pyra").GetComponent<Button>().onClick.Invoke();
			RunUntil(() => Player.ActiveScene == "BattleField" && UnityEngine.Object.FindObjectOfType<BattleField>() != null);
			Player.Run(3f);
			return UnityEngine.Object.FindObjectOfType<BattleField>();
		}

		/// <summary>A tap on a bubble once its text is typed.</summary>
		static void Tap(string bubble)
		{
			Player.Run(2f);
			Host.Game.Find(bubble).GetComponent<TutorialBubble>().Tapped();
			// The second after the tap lets the tutorial move on before the caller checks it.
			Player.Run(1f);
		}

		[Fact]
		public void TheFirstTrainingBattleGuidesThreeMovesAndItsEndMarksItsCheckpoint()
		{
			BattleField field = TrainingBattle();
			Assert.True(field.firstBattleTutorial);
			Assert.Equal(BattleFieldTutorial.TutorialStep.Step1, BattleFieldTutorial.tutorialStep);
			Tap("Step1Bubble");
			Assert.False(Host.Game.Find("Blocker").activeSelf);
			// Each scored move blocks the board and, two seconds later, asks for the next one.
			foreach (var next in new[] { BattleFieldTutorial.TutorialStep.Match3JewelsLeaderMove, BattleFieldTutorial.TutorialStep.Match3JewelsHealthMove, BattleFieldTutorial.TutorialStep.Step9 })
			{
				// The same three top-row cells are scored each time without a swap; the scoring
				// and healing calls alone move the tutorial on.
				var cells = new List<BattleFieldCell> { field.getCell(0, 0), field.getCell(0, 1), field.getCell(0, 2) };
				field.brigade1.calculateAttackValueFromBreakingJewels(cells);
				field.brigade1.applyHealFromBreakingJewels(cells);
				Assert.True(Host.Game.Find("Blocker").activeSelf);
				Player.Run(2.5f);
				Assert.Equal(next, BattleFieldTutorial.tutorialStep);
			}
			// The AI waits for the fight.
			int hp = field.player1.HP;
			Player.Run(10f);
			// Ten seconds without a hit show that the AI holds back until Step9's bubble is
			// tapped.
			Assert.Equal(hp, field.player1.HP);
			Tap("Step9Bubble");
			RunUntil(() => field.player1.HP < hp);

			// The player loses it; the battle's wooden chest comes all the same.
			field.player1.HitsTaken = field.player1.MaxHP;
			Events.EventManager.Instance.GameEndEvent();
			Assert.Equal(BattleField.BattleFieldState.Lost, field.state);
			Assert.False(TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle));
			Player.Run(10f);
			Host.Game.Find("continueBtn").GetComponent<Button>().onClick.Invoke();
			RunUntil(() => Player.ActiveScene == "MainMenu" && Host.Game.Find("TrainingLabel") != null);
			Player.Run(3f);
			Assert.Equal("Training 2/3", Host.Game.Find("TrainingLabel").GetComponent<Text>().text);
			Assert.Equal("Training Match 2/3", Host.Game.Find("StartButton").GetComponentInChildren<Text>().text);
			// The main menu's tutorial goes on with the chest the battle gave.
			Assert.True(Host.Game.Find("tapOnChestBubble").activeInHierarchy);
			Assert.Equal(ChestType.WOODEN, M3GameCache.GetUserChestsDic()[ChestSlotType.ONE].chestType);
		}

		/// <summary>A player back from the first training battle with its chest in slot 1, unlocking
		/// since the given seconds ago (0: not yet), at the main menu's tutorial.</summary>
		static GameServer.Server ChestTutorial(int unlockingFor)
		{
			GameServer.Server server = Fresh.MainMenu();
			// All checkpoints but FirstBattle are cleared, so the main menu's tutorial picks up
			// right after the first battle.
			foreach (TutorialCheckpoint step in Enum.GetValues(typeof(TutorialCheckpoint)))
				if (step != TutorialCheckpoint.FirstBattle)
					PlayerPrefs.DeleteKey("TUTORIAL_CHECKPOINT_" + step);
			// The chest is made on the server for its only account, in slot 1.
			GameServer.UserChest chest = server.State.AddChest(server.State.Accounts.Single().Id, (int)ChestType.WOODEN, 1);
			if (unlockingFor > 0)
				chest.UnlockingStartedAt = server.State.Now - unlockingFor;
			Fresh.Restart();
			Player.LoadSceneNow("Loading");
			RunUntil(() => Host.Game.Find("tapOnChestBubble") != null && Host.Game.Find("tapOnChestBubble").activeInHierarchy);
			return server;
		}

		[Fact]
		public void ATapWhileABubbleTypesFinishesItsTextAndShowsItsArrowOnce()
		{
			ChestTutorial(0);
			TutorialBubble bubble = Host.Game.Find("tapOnChestBubble").GetComponent<TutorialBubble>();
			int shown = 0;
			bubble.onBubbleShowCompleteCallback += () => shown++;
			RunUntil(() => bubble.textObj.text.Length > 0);
			// The bubble is tapped while its text is still typing and completes the text at once;
			// the 2 s after show that the completion callback runs only once.
			bubble.Tapped();
			Player.Run(2f);
			Assert.Equal("You won a chest! Tap it to open it.", bubble.textObj.text);
			Assert.Equal(1, shown);
		}

		[Fact]
		public void TheTutorialsChestWhoseUnlockHasRunOutOpens()
		{
			// The tutorial's unlock went through, its open did not, and the chest's time has passed.
			GameServer.Server server = ChestTutorial(1000);
			Tap("tapOnChestBubble");
			Player.Run(5f);
			// After the tap and five seconds, the server account holds no chest and the first-open
			// checkpoint is done.
			Assert.Empty(server.State.Accounts.Single().Chests);
			Assert.False(TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstChestOpen));
		}

		[Fact]
		public void TheMainMenuTutorialOpensTheChestUpgradesTheFireHeroAndStartsTheSecondBattle()
		{
			GameServer.Server server = Fresh.MainMenu();
			// This is the same setup as ChestTutorial with a chest not yet unlocking, followed by
			// a fixed 8 s instead of a wait for the bubble.
			foreach (TutorialCheckpoint step in Enum.GetValues(typeof(TutorialCheckpoint)))
				if (step != TutorialCheckpoint.FirstBattle)
					PlayerPrefs.DeleteKey("TUTORIAL_CHECKPOINT_" + step);
			server.State.AddChest(server.State.Accounts.Single().Id, (int)ChestType.WOODEN, 1);
			Fresh.Restart();
			Player.LoadSceneNow("Loading");
			Player.Run(8f);
			Tap("tapOnChestBubble");
			Player.Run(5f);
			UnityEngine.Object.FindObjectOfType<ChestOpenAnimation>().OnTapped();
			RunUntil(() => Host.Game.Find("welcomeToHeroViewBubble").activeInHierarchy);
			Tap("welcomeToHeroViewBubble");
			Tap("tapOnUpgradeBubble");
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<CardDetailPopup>());
			Tap("tapOnUpgrade2Bubble");
			// The tutorial's chest held the cards the Fire hero (Pyra) needed.
			Assert.Equal(2, M3GameCache.GetUserHeroByHeroId(13).Level);
			// Level 2 and a passed FirstCardLevelUp1 checkpoint show that the upgrade went
			// through.
			Assert.False(TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstCardLevelUp1));
			Tap("NoteMessageBubble");
			Tap("tapOnSecondBattleBubble");
			Assert.False(TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.GoForSecondBattle));
			RunUntil(() => Player.ActiveScene == "BattleField" && UnityEngine.Object.FindObjectOfType<BattleField>() != null);
			Player.Run(3f);
			Assert.Equal(BattleFieldTutorial.TutorialStep.Step10, BattleFieldTutorial.tutorialStep);
		}
	}
}
