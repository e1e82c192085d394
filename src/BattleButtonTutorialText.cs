/*
 * Relabels a battle button once its localized text has started: while the tutorial's first, second
 * or third battle checkpoint is due, the Text shows a training counter.
 */
using ObvaTix;
using UnityEngine;
using UnityEngine.UI;

public class BattleButtonTutorialText : LocalizedText {
    private void Start() {
        base.Start();

        Text buttonText = GetComponent<Text>();
        if (buttonText != null) {
            // The first due checkpoint wins; if none is due, the text stays as base.Start left it.
            if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstBattle)) {
                buttonText.text = "Training 1/3";
            }
            else if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.SecondBattle)) {
                buttonText.text = "Training 2/3";
            }
            else if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.ThirdBattle)) {
                buttonText.text = "Training 3/3";
            }
        }
    }
}
