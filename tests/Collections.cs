using Xunit;

namespace Tests
{
	/// <summary>The game's state is static (as in the player), so its tests run one at a time.</summary>
	[CollectionDefinition("game", DisableParallelization = true)]
	public class GameCollection { }
}
