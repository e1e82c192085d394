/*
 * Checks that a fresh player sees three leaders in a fixed order, and that picking one makes it
 * the leader of the default battle deck the main menu reads.
 */
using System.Linq;
using EngineStandIn;
using Xunit;

namespace Tests
{
	[Collection("game")]
	public class LeaderSelectionTests
	{
		[Fact]
		public void PickedLeaderLeadsTheDeckTheMainMenuReads()
		{
			Fresh.Game(5);
			// The children of LeaderSelection, in order, must be exactly these three names.
			Assert.Equal(new[] { "Pyra", "Nerea", "Gaia" }, Host.Game.Find("LeaderSelection").transform.Cast<UnityEngine.Transform>().Select(t => t.name));

			// The click may trigger a tutorial battle first, so frames are stepped up to 100 times
			// until the main menu is the active scene.
			Host.Game.Find("Nerea").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
			// A new player's main menu soon starts the first tutorial battle.
			for (int frame = 0; frame < 100 && Player.ActiveScene != "MainMenu"; frame++)
				Player.Frame();

			Assert.Equal("MainMenu", Player.ActiveScene);
			Assert.True(UserPreferenceManager.IsLeaderSelected());
			// The deck's leader id comes from the pick made above.
			Assert.Equal(14, M3GameCache.GetDefaultBattleDeck().LeaderMeta.Id);
		}
	}
}
