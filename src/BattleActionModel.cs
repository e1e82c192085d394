using System;
using UnityEngine;


/// <summary>
///     This data structure hold value for all type of battle field action --in a serialized form.
/// </summary>
public class BattleActionModel
{
    public BattleFieldActionActionType detailType;
    public int attack = 0;
    public bool[] herosSkill = new bool[4];

    public override string ToString()
    {
        // Six fields in fixed order: type as an int, attack, then one "1" or "0" for each of four
        // heroes. For example "2,15,1,0,0,1". FromString reads back this same order.
        string serialized =
            string.Format(
                          "{0},{1},{2},{3},{4},{5}",
                          (int) detailType,
                          attack,
                          herosSkill[0] ? "1" : "0",
                          herosSkill[1] ? "1" : "0",
                          herosSkill[2] ? "1" : "0",
                          herosSkill[3] ? "1" : "0");
        return serialized;
    }

    /// <summary>
    ///     This method would parse values from a serialized string into battle action
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public static BattleActionModel FromString(string value)
    {
        // Needs at least six fields. Fewer throw IndexOutOfRangeException, and a non-numeric field
        // throws FormatException. Any field past the sixth is ignored.
        string[] data = value.Split(',');

        BattleActionModel model = new BattleActionModel();
        int index = 0;
        model.detailType = (BattleFieldActionActionType) int.Parse(data[index++]);
        model.attack = int.Parse(data[index++]);
        // Any nonzero number parses to true, not only "1".
        model.herosSkill[0] = Convert.ToBoolean(int.Parse(data[index++]));
        model.herosSkill[1] = Convert.ToBoolean(int.Parse(data[index++]));
        model.herosSkill[2] = Convert.ToBoolean(int.Parse(data[index++]));
        model.herosSkill[3] = Convert.ToBoolean(int.Parse(data[index++]));

        return model;
    }
}
