using System;
using System.Linq;
using EngineStandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("game")]
	public class BattleBoardTests
	{
		static readonly JewelType[] Types = { JewelType.Attack, JewelType.Health, JewelType.Fire, JewelType.Water, JewelType.Earth };

		/// <summary>The host's battle scene for a returning player (against the AI).</summary>
		static BattleField Board()
		{
			Fresh.MainMenu();
			Player.LoadSceneNow("BattleField");
			Player.Run(0.2f);
			return UnityEngine.Object.FindObjectOfType<BattleField>();
		}

		/// <summary>Sets the jewels row by row (A, H, F, W, E: Attack, Health, Fire, Water, Earth; * keeps the jewel).</summary>
		static void Arrange(BattleField board, params string[] rows)
		{
			for (int r = 0; r < rows.Length; r++)
				for (int c = 0; c < rows[r].Length; c++)
					if (rows[r][c] != '*')
						board.getCell(r, c).jewel.setJewelType(Types["AHFWE".IndexOf(rows[r][c])]);
			Player.Frame();
		}

		static void Swap(BattleField board, int r1, int c1, int r2, int c2)
		{
			board.getCell(r1, c1).OnPointerDown(null);
			board.getCell(r2, c2).OnPointerDown(null);
		}

		static void RunUntil(Func<bool> done)
		{
			for (int frame = 0; frame < 600 && !done(); frame++)
				Player.Frame();
			Assert.True(done());
		}

		static bool Breaking(BattleField board, int r, int c)
		{
			return (board.getCell(r, c).jewel.state & JewelState.JewelBreaking) != 0;
		}

		static readonly string[] NoMove = { "AHFWEAHF", "FWEAHFWE", "EAHFWEAH", "HFWEAHFW", "WEAHFWEA" };

		[Fact]
		public void NewPlayersTutorialBattleBoardBreaksAMatchRefillsAndCascades()
		{
			Fresh.Game(5);
			Host.Game.Find("Pyra").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
			RunUntil(() => Player.ActiveScene == "BattleField" && UnityEngine.Object.FindObjectOfType<BattleField>() != null);
			Player.Run(0.2f);
			BattleField board = UnityEngine.Object.FindObjectOfType<BattleField>();
			Assert.NotNull(board.getIndexOfFirstPossibleMatch());
			int broken = 0;
			Events.EventManager.Instance.JewelBreakEventHandler += (s, e) => broken++;

			// The Fire jewel at 3,2 goes down and ends the row "F F F" at 4,0-2; the Attack jewels
			// that fall into row 4 then line up with the one at 4,3.
			Arrange(board, NoMove[0], NoMove[1], NoMove[2], "HAFEAHFW", "FFAAFWEA");
			Swap(board, 3, 2, 4, 2);
			RunUntil(() => board.state == BattleField.BattleFieldState.Breaking);
			Assert.Equal(new[] { 0, 1, 2 }, Enumerable.Range(0, 8).Where(c => Breaking(board, 4, c)));
			Assert.Equal(3, Enumerable.Range(0, 40).Count(i => Breaking(board, i / 8, i % 8)));

			RunUntil(() => board.state == BattleField.BattleFieldState.Idle);
			Assert.True(broken >= 6);
			for (int i = 0; i < 40; i++)
			{
				BattleFieldCell cell = board.getCell(i / 8, i % 8);
				Assert.Equal(JewelState.JewelReady, cell.jewel.state);
				Assert.Same(cell.transform, cell.jewel.transform.parent);
				Assert.Equal(Vector3.zero, cell.jewel.transform.localPosition);
			}
		}

		[Fact]
		public void SwapThatMatchesNothingSwapsBack()
		{
			BattleField board = Board();
			Arrange(board, NoMove);
			BattleFieldJewel left = board.getCell(0, 0).jewel, right = board.getCell(0, 1).jewel;

			Swap(board, 0, 0, 0, 1);
			Player.Run(0.2f);
			Assert.Same(right, board.getCell(0, 0).jewel);
			RunUntil(() => board.state == BattleField.BattleFieldState.Idle);

			Assert.Same(left, board.getCell(0, 0).jewel);
			Assert.Same(right, board.getCell(0, 1).jewel);
			Assert.Equal(JewelType.Attack, left.getJewelType());
			// Cells that are not neighbours do not swap.
			Swap(board, 0, 0, 2, 0);
			Assert.Equal(BattleField.BattleFieldState.Idle, board.state);
		}

		[Fact]
		public void FourInARowLeavesARowEliminatorThatClearsItsRow()
		{
			BattleField board = Board();
			Arrange(board, NoMove[0], NoMove[1], NoMove[2], "HFFEAHFW", "FFAFHWEA");
			Swap(board, 3, 2, 4, 2);
			RunUntil(() => board.state == BattleField.BattleFieldState.Breaking);
			RunUntil(() => board.state == BattleField.BattleFieldState.Idle);
			// The jewel moved last stays as the breaker.
			BattleFieldJewel special = board.getCell(4, 2).jewel;
			Assert.Equal(JewelBreakType.RowEliminator, special.getJewelBreakType());
			Assert.Equal(JewelType.Fire, special.getJewelType());

			// Fire at 2,3 goes left over the column "F F F*"; the breaker takes all of row 4 with it.
			Arrange(board, NoMove[0], NoMove[1], NoMove[2], "HFFEAHFW", "WE*HFWEA");
			Swap(board, 2, 3, 2, 2);
			RunUntil(() => board.state == BattleField.BattleFieldState.Breaking);
			Assert.All(Enumerable.Range(0, 8), c => Assert.True(Breaking(board, 4, c)));
			Assert.True(Breaking(board, 2, 2) && Breaking(board, 3, 2));
			Assert.Equal(10, Enumerable.Range(0, 40).Count(i => Breaking(board, i / 8, i % 8)));
		}

		[Fact]
		public void AJewelWithNoBreakFramesEndsItsBreakOnce()
		{
			BattleFieldJewel jewel = Board().getCell(0, 0).jewel;
			jewel.setJewelType(JewelType.NONE);
			jewel.gameEndJewelBreakMock();
			Player.Run(0.5f);
			// Given a type again, the jewel shows: its break does not end over and over.
			jewel.setJewelType(JewelType.Fire);
			Player.Run(0.5f);
			Assert.NotEqual(Vector3.zero, jewel.transform.localScale);
		}

		[Fact]
		public void HintPunchesTheThreeJewelsOfAPossibleMatch()
		{
			BattleField board = Board();
			// Only Fire at 2,3 going down lines up with 3,1 and 3,2 (the first move found from the top left).
			Arrange(board, NoMove[0], NoMove[1], NoMove[2], "HFFEAHFW", "WEAHFWEA");
			Assert.Equal("2,3,3,3,1,2", board.getIndexOfFirstPossibleMatch());

			// The hint shows after five seconds without a swap.
			Player.Run(4.5f);
			var punched = new bool[40];
			for (int frame = 0; frame < 30; frame++)
			{
				Player.Frame();
				for (int i = 0; i < 40; i++)
					punched[i] |= board.getCell(i / 8, i % 8).transform.localScale != Vector3.one;
			}
			Assert.Equal(new[] { 2 * 8 + 3, 3 * 8 + 1, 3 * 8 + 2 }, Enumerable.Range(0, 40).Where(i => punched[i]));

			Arrange(board, NoMove);
			Assert.Null(board.getIndexOfFirstPossibleMatch());
		}
	}
}
