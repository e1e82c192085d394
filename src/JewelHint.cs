/*
 * Shows a looping hint on the battle board. StartTimer schedules HintButtonTapped five seconds
 * ahead; it asks BattleField for the first possible match, looks up its three cells, and punches
 * their scales in turn. When the last punch completes, the next round is scheduled 0.75 seconds
 * later, so the hint repeats until StopTimer cancels both pending invokes and kills the tweens.
 * The fields j1, j2 and j3 are the state shared by the tap handler, the punch loop and StopTimer.
 * battleField is assigned only by the game start event, so that event must have fired before a
 * timer runs.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class JewelHint : MonoBehaviour
{
    [SerializeField] Button HintButton;

    /// <summary>
    /// Set only in OnGameStart from the object tagged "BattleField".
    /// </summary>
    BattleField battleField;
    Transform j1, j2, j3;
    
	private void EnableHint()
	{
		HintButtonTapped();
	}

    public void StartTimer()
    {
    	// In either tutorial battle, no timer is scheduled until the tutorial reaches Step9 (first
    	// tutorial) or Step15 (second), so no hint can appear before then.
    	if(battleField.firstBattleTutorial || battleField.secondBattleTutorial){
    		if(BattleFieldTutorial.tutorialStep < (battleField.firstBattleTutorial ? BattleFieldTutorial.TutorialStep.Step9 : BattleFieldTutorial.TutorialStep.Step15)){
    			return;
    		}
    	}

        // Cleared so that if StopTimer runs before this hint fires, it does not kill tweens on the
        // previous hint's cells.
        j1 = null;
        j2 = null;
        j3 = null;

        Invoke("EnableHint", 5);
    }
    public void StopTimer()
    {
        CancelInvoke("EnableHint");

        // DOKill(true) completes each punch before removing it, and a completed punch ends at the
        // jewel's original scale.
        if (j1 != null)
            j1.DOKill(true);

        if (j2 != null)
            j2.DOKill(true);

        if (j3 != null)
            j3.DOKill(true);

        // After the kills: completing the last punch schedules the next round.
        CancelInvoke("_punchMatchingJewels");

        HintButton.gameObject.SetActive(false);
    }

    public void HintButtonTapped()
    {
        HintButton.gameObject.SetActive(false);

        // The result is "row1,row2,row3,col1,col2,col3", so all rows come first: "2,2,2,0,1,2"
        // gives cells (2,0), (2,1) and (2,2). A null result means no match exists, and nothing is
        // animated.
        string index = battleField.getIndexOfFirstPossibleMatch();
        if (index != null)
        {
            string[] js = index.Split(',');
            int row1 = int.Parse(js[0]);
            int row2 = int.Parse(js[1]);
            int row3 = int.Parse(js[2]);
            int col1 = int.Parse(js[3]);
            int col2 = int.Parse(js[4]);
            int col3 = int.Parse(js[5]);

            j1 = battleField.getCell(row1, col1).transform;
            j2 = battleField.getCell(row2, col2).transform;
            j3 = battleField.getCell(row3, col3).transform;

            PunchMatchingJewels(0);
        }
    }

    void PunchMatchingJewels(float t = 0.0f)
    {
        Invoke("_punchMatchingJewels", t);
    }

    /// <summary>
    /// Each punch lasts 0.3 s, and the delays are 0, 0.15 and 0.3 s, so the third punch ends at 0.6
    /// s. The next round starts 0.75 s after that, which is 1.35 s after this round began.
    /// </summary>
    void _punchMatchingJewels()
    {
        j1.DOPunchScale(Vector3.one * 0.15f, 0.3f, 1, 1f).SetEase(Ease.OutBounce);
        j2.DOPunchScale(Vector3.one * 0.15f, 0.3f, 1, 1f).SetEase(Ease.OutBounce).SetDelay(0.15f);
        j3.DOPunchScale(Vector3.one * 0.15f, 0.3f, 1, 1f).SetEase(Ease.OutBounce).SetDelay(0.3f).OnComplete(() =>
        {
            PunchMatchingJewels(0.75f);
        });
    }

    private void OnGameStart(object sender, System.EventArgs e)
    {
        // If no object carries the tag, battleField keeps its earlier value.
        GameObject gameField = GameObject.FindGameObjectWithTag("BattleField");
        if (gameField)
        {
            battleField = gameField.GetComponent<BattleField>();
        }
    }

    void Start()
    {
        HintButton.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // Paired with the unsubscribe in OnDisable, so a disabled hint does not react to game
        // start.
        Events.EventManager.Instance.GameStartEventHandler += OnGameStart;
    }

    void OnDisable()
    {
        Events.EventManager.Instance.GameStartEventHandler -= OnGameStart;
    }

}
