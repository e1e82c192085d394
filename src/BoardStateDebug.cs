/*
 * Each frame writes the state of the BattleField found by tag at Start into this object's Text
 * label.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoardStateDebug : MonoBehaviour
{

    Text label;

    BattleField board;

    void Start()
    {
        label = GetComponent<Text>();
        board = GameObject.FindWithTag("BattleField").GetComponent<BattleField>();
    }

    void Update()
    {
        if (board)
        {
            label.text = board.state.ToString();
        }
    }

}
