/*
 * Sets the attached Text label once, at wake-up, to a training match counter for the first of the
 * three battle checkpoints that is still pending; when none is pending, the label keeps its scene
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleButtonText : MonoBehaviour
{
	void Awake ()
	{
        if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle))
        {
            GetComponent<Text>().text = "Training Match 1/3";
        }
        else if(TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.SecondBattle))
        {
            GetComponent<Text>().text = "Training Match 2/3";
        }
        else if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.ThirdBattle))
        {
            GetComponent<Text>().text = "Training Match 3/3";
        }
        
	}
}
