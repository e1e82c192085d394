using UnityEngine;

/// <summary>
/// The tutorial battles' scene object: moves the guide to its next step. The steps are the tutorial
/// battles' job.
/// </summary>
public class BattleFieldTutorialReference : MonoBehaviour
{
	public static BattleFieldTutorialReference Instance
	{
		get { return FindObjectOfType<BattleFieldTutorialReference>(); }
	}

	public void nextStepAfterTime(float seconds)
	{
		throw new System.NotImplementedException("issue L");
	}
}
