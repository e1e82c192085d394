using System.Globalization;
using System.Linq;
using EngineStandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("game")]
	public class HeroSkillTests
	{
		/// <summary>A returning player's battle against the AI (stopped), Pyra leading the given heroes (level 1).</summary>
		static BattleField Battle(params int[] minions)
		{
			Fresh.MainMenu();
			BattleDeck deck = M3GameCache.GetDefaultBattleDeck();
			for (int i = 0; i < minions.Length; i++)
				deck.userHeros[i + 1] = new UserHero("me", minions[i], level: 1, numCopies: 1, xp: 1);
			Player.LoadSceneNow("BattleField");
			Player.Run(0.2f);
			// The AI ends the move it is making.
			Brigade(2).StopAI();
			Player.Run(3f);
			return Object.FindObjectOfType<BattleField>();
		}

		static HeroBrigade Brigade(int side)
		{
			return GameObject.FindGameObjectWithTag("Brigade" + side).GetComponent<HeroBrigade>();
		}

		/// <summary>The player breaks count jewels of the type, then taps the cards; the skills hit half a second later.</summary>
		static void Tap(JewelType mana, int count, params int[] cards)
		{
			for (int i = 0; i < count; i++)
				Events.EventManager.Instance.JewelBreakEvent(mana);
			foreach (int card in cards)
				Brigade(1).heros[card].HeroTapped();
			Player.Run(1f);
		}

		[Fact]
		public void AttackSkillsDamageTheOpponentAndStealHPHealsToo()
		{
			// Pyra's 300 (30 Fire, her charge), Ember Archer's 120 (8 Fire), Blood Drinker's 100 (14 Fire).
			BattleField field = Battle(3, 12);
			int hits = field.player2.HitsTaken;
			field.player1.HitsTaken = 200;
			Tap(JewelType.Fire, 52, 0, 1, 2);
			Assert.Equal(hits + 520, field.player2.HitsTaken);
			Assert.Equal(100, field.player1.Heal);
			Assert.Equal(0, field.player1.LeaderJewelCount);
			Assert.Equal(30f, field.player1.getMana(JewelType.Fire));
			Assert.Equal("Steals 100 HP from the opponent.", Host.Game.Find("SkillMessage").GetComponent<SkillMessage>().skillMessageText.text);

			// Without her charge the leader's tap does nothing.
			Tap(JewelType.Water, 0, 0);
			Assert.Equal(hits + 520, field.player2.HitsTaken);
		}

		[Fact]
		public void HealSkillsAddTheirHPAndTheirShareOfMaxHP()
		{
			// Tide Healer 150 (8 Water), Moss Druid 10% of max HP (10 Earth).
			BattleField field = Battle(4, 5);
			field.player1.HitsTaken = 600;
			Tap(JewelType.Water, 8, 1);
			Tap(JewelType.Earth, 10, 2);
			int share = Mathf.CeilToInt(0.1f * field.player1.MaxHP);
			Assert.Equal(150 + share, field.player1.Heal);
			Assert.Equal("Heals " + share + " HP.", Host.Game.Find("SkillMessage").GetComponent<SkillMessage>().skillMessageText.text);

			// Heals past the HP lost keep nothing: at full HP the next hit takes HP off.
			for (int i = 0; i < 3; i++)
				Tap(JewelType.Water, 8, 1);
			field.player2.AttackDelivered += 90;
			Player.Run(0.5f);
			Assert.Equal(field.player1.MaxHP - 90, field.player1.HP);
		}

		[Fact]
		public void BoostAndShieldChangeTheAttackForTheirTurns()
		{
			// Flame Knight +50% for 2 turns (10 Fire), Reef Guard -25% of the damage taken for 2 turns (10 Water).
			BattleField field = Battle(6, 7);
			Tap(JewelType.Fire, 10, 1);
			Tap(JewelType.Water, 10, 2);
			Assert.Equal(2, field.player1.attackModifierTurnCount);
			Assert.Equal(2, field.player1.defenseModifierTurnCount);
			Assert.True(Brigade(1).leaderCard.heroView.boostOverlay.activeSelf);

			int delivered = field.player1.AttackDelivered, hits = field.player1.HitsTaken;
			field.player1.lastAttackDelivered = 100;
			Brigade(1).procPreTypeSkills();
			field.player2.AttackDelivered += 100;
			Player.Run(0.5f);
			Assert.Equal(delivered + 150, field.player1.AttackDelivered);
			Assert.Equal(hits + 75, field.player1.HitsTaken);
			Assert.Equal(1, field.player1.attackModifierTurnCount);
		}

		[Fact]
		public void StealsTakeManaAndMovesAndAddMovesAdds()
		{
			// Thorn Witch 25% of the mana (14 Earth), Storm Caller 1 move (16 Water), Time Sage 2 moves (12 Earth).
			BattleField field = Battle(8, 10, 11);
			// What the AI's first move gave it goes first.
			field.player2.SimulateManaUse(JewelType.Fire, (int)field.player2.getMana(JewelType.Fire));
			for (int i = 0; i < 20; i++)
				field.player2.SimulateJewelBreak(JewelType.Fire);
			int moves = field.player1.BoardMoves, aiMoves = field.player2.BoardMoves;
			Tap(JewelType.Water, 16, 2);
			Tap(JewelType.Earth, 26, 1, 3);
			Assert.Equal(15f, field.player2.getMana(JewelType.Fire));
			Assert.Equal(moves + 3, field.player1.BoardMoves);
			Assert.Equal(aiMoves - 1, field.player2.BoardMoves);
			Assert.Equal((moves + 3).ToString(), Host.Game.Find("TurnsBGP1").GetComponentInChildren<UnityEngine.UI.Text>().text);
		}

		[Fact]
		public void BoardSkillsMakeComboTilesAndTheAIsFreezeSlowsTheBoardForItsTime()
		{
			// Ash Shaman turns 3 jewels into colour bombs (14 Fire).
			BattleField field = Battle(9);
			Tap(JewelType.Fire, 14, 1);
			Assert.Equal(3, field.getCellsWithJewelType(JewelType.ALL).Count(cell => cell.jewel.breakType == JewelBreakType.JewelEliminator));

			// The AI's card becomes a Frost Warden (speed 0.5 for 7 s) and casts as its simulator does.
			CardHero ai = Brigade(2).heros[1];
			Object.Destroy(ai.primarySkill);
			Player.Run(0.1f);
			// On a device whose decimal separator is a comma the skill reads its 0.5 the same.
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			ai.initializeHero(Brigade(2), 1, new UserHero("AI", 1, level: 1, numCopies: 1, xp: 1));
			CultureInfo.CurrentCulture = culture;
			Player.Run(0.1f);
			for (int i = 0; i < 12; i++)
				field.player2.SimulateJewelBreak(JewelType.Water);
			Assert.True(ai.TryToProcAttackSkill());
			Player.Run(1f);
			Assert.Equal(0.5f, field.boardDragSpeed);
			Assert.True(Brigade(1).leaderCard.heroView.frostOverlay.activeSelf);
			Player.Run(10f);
			Assert.Equal(1f, field.boardDragSpeed);
			Assert.False(Brigade(1).leaderCard.heroView.frostOverlay.activeSelf);
		}

		[Fact]
		public void AFreezeAndARockOnAPlayerLeaveItsHeroesAfterTheirTime()
		{
			// Frost Warden and Stone Golem (speed 0.5 for 7 s, 12 Water, 12 Earth) against another player.
			BattleField field = Battle(1, 2);
			field.player2.isAIPlayer = false;
			Tap(JewelType.Water, 12, 1);
			Tap(JewelType.Earth, 12, 2);
			CardHeroView opponent = Brigade(2).leaderCard.heroView;
			Assert.True(opponent.frostOverlay.activeSelf && opponent.rockOverlay.activeSelf);
			Player.Run(8f);
			Assert.False(opponent.frostOverlay.activeSelf);
			Assert.False(opponent.rockOverlay.activeSelf);
		}

		[Fact]
		public void TheCardsLightStopsMovingWhenItsSkillEnds()
		{
			Battle(3);
			Tap(JewelType.Fire, 8, 1);
			Transform light = Host.Game.Find("ownlights1").transform;
			Vector3 at = light.position;
			Player.Run(2f);
			Assert.Equal(at, light.position);
		}
	}
}
