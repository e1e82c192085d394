using System.Collections.Generic;
using System.Linq;
using EngineStandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The shared collection keeps xUnit from running these tests in parallel with the others of
	/// the "game" collection, which use the same static Player, Host and cache state.
	/// </summary>
	[Collection("game")]
	public class BattleFlowTests
	{
		static GameServer.Server server;

		/// <summary>A returning player (Pyra, Fire) in a battle against the AI.</summary>
		static BattleField Battle()
		{
			server = Fresh.MainMenu();
			Player.LoadSceneNow("BattleField");
			Player.Run(0.2f);
			return Object.FindObjectOfType<BattleField>();
		}

		static HeroBrigade Brigade(int side)
		{
			// Side 1 is the player's brigade and side 2 the AI's: Brigade(2) is the one stopped,
			// and Brigade(1)'s leader card shows player1's mana.
			return GameObject.FindGameObjectWithTag("Brigade" + side).GetComponent<HeroBrigade>();
		}

		static List<BattleFieldCell> Cells(BattleField field, params JewelType[] types)
		{
			var cells = new List<BattleFieldCell>();
			for (int i = 0; i < types.Length; i++)
			{
				// Cells fill in reading order, 8 to a row, so a ninth type would go to row 1,
				// column 0. Only the types change, and the cells come back in the same order for
				// the scoring calls.
				BattleFieldCell cell = field.getCell(i / 8, i % 8);
				cell.jewel.setJewelType(types[i]);
				cells.Add(cell);
			}
			return cells;
		}

		[Fact]
		public void TheAIBattleRunsAndTheAIDamagesThePlayer()
		{
			BattleField field = Battle();
			Assert.True(field.isGameActive);
			Assert.True(field.player2.isAIPlayer);
			Player.Run(20f);
			// The bar follows the AI leader's strike, a little after the hit is counted.
			Brigade(2).StopAI();
			Player.Run(3f);
			Assert.True(field.player1.HP < field.player1.MaxHP);
			Assert.Equal(field.player1.HP + "/" + field.player1.MaxHP, Host.Game.Find("HPBar1").GetComponent<BattleHPBar>().hpValueLabel.text);
			Assert.True(field.player2.BoardMoves < 30);

			// Broken jewels give mana (the leader's Fire also charges Pyra), spent on ManaUseEvent.
			for (int i = 0; i < 6; i++)
				Events.EventManager.Instance.JewelBreakEvent(JewelType.Fire);
			field.player1.SimulateManaUse(JewelType.Fire, 2);
			// Six Fire breaks at one mana each, less the 2 spent, leave 4.
			Assert.Equal(4f, field.player1.getMana(JewelType.Fire));
			field.player1.battleUserUpdated();
			Player.Run(1f);
			Assert.Equal(6f / 30f, Brigade(1).leaderCard.manaView.fillerFg.fillAmount, 3);

			// Back from the background, the AI catches up: three attack tiles at least.
			int delivered = field.player2.AttackDelivered;
			Brigade(2).minimizeApplication();
			Brigade(2).maximizeApplication();
			// The lower bound, 30, is three attack tiles at 10 each; the upper bound is the HP
			// player1 had left.
			Assert.InRange(field.player2.AttackDelivered - delivered, 30, field.player1.HP);
		}

		[Fact]
		public void BrokenJewelsScoreWithTheMultipliersAndDamageGoesThroughTheDefence()
		{
			BattleField field = Battle();
			Brigade(2).StopAI();
			HeroBrigade brigade = Brigade(1);
			const JewelType A = JewelType.Attack, F = JewelType.Fire, H = JewelType.Health, W = JewelType.Water;
			// Four attack tiles (10 each, x1.25), three of the leader's Fire (5 each), Water nothing.
			brigade.calculateAttackValueFromBreakingJewels(Cells(field, A, A, A, A, F, F, F, W));
			// 4 × 10 × 1.25 = 50 from Attack plus 3 × 5 = 15 from Fire gives 65; the Water tile
			// adds nothing.
			Assert.Equal(65, field.player1.lastAttackDelivered);
			// Six health tiles (10 each, x2) heal 120, no more than the HP missing.
			field.player1.HitsTaken = field.player1.Heal + 100;
			brigade.applyHealFromBreakingJewels(Cells(field, H, H, H, H, H, H));
			Assert.Equal(field.player1.MaxHP, field.player1.HP);

			// A 20% boost for two turns raises the attack (65 to 78), a 50% shield halves it (39);
			// the boost's badge shows the turn left.
			int before = field.player2.HP;
			field.player1.attackModifier.addModifier(0.2f, 2);
			field.player2.defenseModifier.addModifier(0.5f, 1);
			// The strike uses the 65 that the first scoring call left in lastAttackDelivered, so
			// the 39 follows from that value.
			brigade.procPreTypeSkills();
			Player.Run(0.6f);
			Assert.Equal(before - 39, field.player2.HP);
			Assert.Equal(0, field.player2.defenseModifierTurnCount);
			Assert.Equal("1", Host.Game.Find("AttackPowerUp").transform.Find("count").GetComponent<UnityEngine.UI.Text>().text);
		}

		[Fact]
		public void AnAIAttackAddsToWhatTheAIDeliveredBefore()
		{
			BattleField field = Battle();
			Brigade(2).StopAI();
			Player.Run(3f);
			int delivered = field.player2.AttackDelivered;
			Brigade(2).AIAttackOnce();
			// One AI attack counts as three attack tiles, each worth the tile value of the AI
			// leader's jewel read as a Faction.
			Assert.Equal(delivered + 3 * HeroBrigade.getAttackTileValueForFaction((Faction)Brigade(2).leaderJewel), field.player2.AttackDelivered);
		}

		public static IEnumerable<object[]> Ends()
		{
			yield return new object[] { "hp", BattleField.BattleFieldState.Won, "GameOverAnimationVictory" };
			yield return new object[] { "time", BattleField.BattleFieldState.Draw, "GameOverAnimationDraw" };
			yield return new object[] { "moves", BattleField.BattleFieldState.Lost, "GameOverAnimationDefeat" };
		}

		[Theory]
		[MemberData(nameof(Ends))]
		public void TheBattleEndsOnHPTimeOrMovesWithItsScreen(string end, BattleField.BattleFieldState state, string screen)
		{
			BattleField field = Battle();
			Brigade(2).StopAI();
			field.player1.AttackReceived = field.player2.AttackDelivered;
			if (end == "hp")
				field.player2.HitsTaken = field.player2.MaxHP;
			else if (end == "time")
			{
				// In the time case player2 ends 500 below its maximum, and player1 is set to the
				// same HP. With MaxHP 1000 and Heal 0 on both, each has 500, and the stopped timer
				// gives a draw.
				field.player2.HitsTaken = field.player2.Heal + 500;
				field.player1.HitsTaken = field.player1.MaxHP + field.player1.Heal - field.player2.HP;
				field.BattleTimerRef.StopTimer(true);
			}
			else
			{
				// In the moves case one more hit leaves player1 a single HP below player2, and
				// with no moves left on either side the player loses.
				field.player1.HitsTaken = field.player1.MaxHP + field.player1.Heal - field.player2.HP + 1;
				field.player1.BoardMoves = 0;
				field.player2.BoardMoves = 0;
			}
			Player.Run(0.3f);
			Assert.True(field.isGameEnd);
			Assert.Equal(state, field.state);
			Assert.NotNull(Host.Game.Find(screen));
		}

		[Fact]
		public void AWinGivesTrophiesGoldAndAChestThePlayerSeesBackInTheMainMenu()
		{
			BattleField field = Battle();
			UserProfile before = UserProfile.GetUserProfile();
			int chests = M3GameCache.GetUserChestsDic().Count;
			field.player2.HitsTaken = field.player2.MaxHP;
			Player.Run(1f);

			UserProfile after = UserProfile.GetUserProfile();
			GameServer.Account account = server.State.FindAccount(after.UserId);
			Assert.InRange(after.Trophies - before.Trophies, 25, 35);
			Assert.InRange(after.Gold - before.Gold, 5, 10);
			Assert.Equal(account.Gold, after.Gold);
			Assert.Equal(1, after.BattleStars);
			Assert.Equal(chests + 1, M3GameCache.GetUserChestsDic().Count);
			Assert.True(M3GameCache.GetLeaderboardReloadFlag());
			// On the game-over screen the label shows the trophies won with a plus sign; in the
			// main menu the label of the same name shows the new total.
			Assert.Equal("+" + (after.Trophies - before.Trophies), Host.Game.Find("trophiesLbl").GetComponent<UnityEngine.UI.Text>().text);

			Host.Game.Find("continueBtn").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
			Player.Run(3f);
			Assert.Equal("MainMenu", Player.ActiveScene);
			Assert.Equal(after.Trophies.ToString(), Host.Game.Find("trophiesLbl").GetComponent<UnityEngine.UI.Text>().text);
		}

		[Fact]
		public void ALossTakesTrophiesDownToNoneAndADrawGivesNothing()
		{
			server = Fresh.MainMenu();
			string session = UserPreferenceManager.GetUserSession();
			GameServer.Account account = server.State.FindAccount(UserProfile.GetUserProfile().UserId);
			account.Trophies = 12;
			// Called on the server directly with "AI" as the second argument, this records a loss.
			// lose_reward is the number of trophies taken, which from 12 leaves between 0 and 2.
			var lost = server.State.BattleResult(session, "AI", 0);
			Assert.Equal(12 - account.Trophies, (int)lost["lose_reward"]);
			Assert.InRange(account.Trophies, 0, 2);
			var draw = server.State.BattleResult(session, M3Constants.KEY_MATCH_DRAW, 0);
			Assert.Empty((Dictionary<string, object>)draw["win_reward"]);
			Assert.Equal(0, (int)draw["lose_reward"]);
			Assert.Equal(2, account.TotalBattles);
		}
	}
}
