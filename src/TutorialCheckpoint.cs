/// <summary>
/// The steps of the tutorial, in the order a new player meets them. Each step is stored as done or
/// not by BaseTutorialController.
/// </summary>
public enum TutorialCheckpoint
{
	FirstBattle,
	FirstChest,
	FirstChestOpen,
	FirstCardLevelUp1,
	GoForSecondBattle,
	SecondBattle,
	SecondChest,
	ThirdBattle,
	TutorialEnd
}
