using System;
using System.Collections.Generic;
using System.Linq;
using EngineStandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("game")]
	public class BattleFlowTests
	{
		/// <summary>A returning player's battle against the AI, from the main menu.</summary>
		static BattleField Battle()
		{
			Fresh.MainMenu();
			Player.LoadSceneNow("BattleField");
			Player.Run(0.2f);
			return UnityEngine.Object.FindObjectOfType<BattleField>();
		}

		[Fact]
		public void AIBattleSetsUpBothSidesAndTheAIDamagesThePlayer()
		{
			BattleField field = Battle();
			Assert.True(field.isGameActive);
			Assert.True(field.player2.isAIPlayer);
			Assert.Equal(field.player1.MaxHP, field.player1.HP);
			Player.Run(20f);
			Assert.True(field.player1.HP < field.player1.MaxHP);
			Assert.Equal(field.player1.HP + "/" + field.player1.MaxHP, Host.Game.Find("HPBar1").GetComponent<BattleHPBar>().hpValueLabel.text);
		}
	}
}
