/*
 * Static front for the base tutorial controller. It registers the checkpoint prerequisite graph
 * once, on the first query or completion, then forwards to the base methods.
 */
using UnityEngine;

public class TutorialController : BaseTutorialController
{
    private static bool init;

    static TutorialController()
    {
    }

    /// <summary>
    /// Builds the chains FirstBattle to SecondBattle and FirstBattle to FirstChest; FirstChestOpen
    /// to FirstCardLevelUp1 to GoForSecondBattle; and SecondBattle to SecondChest. ThirdBattle
    /// needs both SecondBattle and GoForSecondBattle.
    /// </summary>
    private static void InitializeTutorialController()
    {
        if (!init)
        {
            addPrerequisite(TutorialCheckpoint.FirstBattle, new TutorialCheckpoint[0]);
            addPrerequisite(TutorialCheckpoint.SecondBattle, new TutorialCheckpoint[] { TutorialCheckpoint.FirstBattle });
            addPrerequisite(TutorialCheckpoint.ThirdBattle, new TutorialCheckpoint[] { TutorialCheckpoint.SecondBattle, TutorialCheckpoint.GoForSecondBattle });
            addPrerequisite(TutorialCheckpoint.FirstChest, new TutorialCheckpoint[] { TutorialCheckpoint.FirstBattle });
            addPrerequisite(TutorialCheckpoint.GoForSecondBattle, new TutorialCheckpoint[] { TutorialCheckpoint.FirstCardLevelUp1 });
            addPrerequisite(TutorialCheckpoint.SecondChest, new TutorialCheckpoint[] { TutorialCheckpoint.SecondBattle });
            addPrerequisite(TutorialCheckpoint.FirstCardLevelUp1, new TutorialCheckpoint[] { TutorialCheckpoint.FirstChestOpen });
            init = true;
        }
    }

    /// <summary>
    /// By default prerequisites are ignored; callers pass false to have them count.
    /// </summary>
    public static bool ShouldShowTutorialForStep(TutorialCheckpoint step, bool ignorePreRequisites = true)
    {
        if (!init) InitializeTutorialController();
        return true && shouldShowTutorialForStep(step, ignorePreRequisites);
    }

    public static void MarkCompleteTutorialForStep(TutorialCheckpoint step, bool includePreRequsites = true)
    {
        if (!init) InitializeTutorialController();
        markCompleteTutorialForStep(step, includePreRequsites);
    }
}
