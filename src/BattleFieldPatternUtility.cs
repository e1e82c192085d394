/*
 * Finds match patterns on the battle field grid and turns them into per-jewel break or upgrade
 * state. markMatches wraps every BattleFieldCell in a BattleFieldPatternJewel stored under the
 * same key. Then, for each anchor jewel, it tries every ComboShapeType through the matching check
 * method. Each check reads fixed cell offsets from the anchor and requires the jewel types to
 * share a bit and no jewel to be claimed yet. It then hands the cells to _indexOfLastTouched,
 * which tags them with the current combinationGroup and picks the most recently touched jewel to
 * receive the upgrade. A final pass writes JewelWillBeBroken or JewelWillBeUpgraded into each
 * matched jewel's state.
 */
using System;
using System.Collections.Generic;

public class BattleFieldPatternUtility
{
    /// <summary>
    /// Group id passed to updateInfo for every jewel of the pattern being recorded. It is reset to
    /// 1 on each markMatches call and incremented after each found pattern, so successive patterns
    /// get 1, 2, 3 and so on.
    /// </summary>
    private int combinationGroup;
    /// <summary>
    /// Working copy of the grid, keyed with the same strings as gridData; the capacity argument
    /// only presizes it. It is cleared and refilled at the start of every markMatches call, so
    /// nothing carries over between calls.
    /// </summary>
    private Dictionary<string, BattleFieldPatternJewel> _jewelDict = new Dictionary<string, BattleFieldPatternJewel>(M3Constants.BATTLE_FIELD_GRID_SIZE.number);

    private static BattleFieldPatternUtility _instance;
    /// <summary>
    /// Created on first access; the private constructor prevents any other instance, so every
    /// caller shares _jewelDict and combinationGroup.
    /// </summary>
    public static BattleFieldPatternUtility Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BattleFieldPatternUtility();
            }
            return _instance;
        }
    }

    private BattleFieldPatternUtility()
    {
    }

    /// <summary>
    /// Precondition: gridData must hold a "row,col" key for every cell inside
    /// BATTLE_FIELD_GRID_SIZE, because the shape checks index the dictionary directly and a missing
    /// key throws KeyNotFoundException. Results are written into the jewels' state instead of being
    /// returned.
    /// </summary>
    public void markMatches(Dictionary<string, BattleFieldCell> gridData)
    {
        _jewelDict.Clear();
        foreach (string key in gridData.Keys)
        {
            BattleFieldPatternJewel patternJewel = BattleFieldPatternJewel.PatternJewelWithCell(gridData[key]);
            _jewelDict.Add(key, patternJewel);
        }
        List<string> keys = new List<string>(_jewelDict.Keys);
        // Starts at 1, so the first pattern found is recorded with group 1.
        combinationGroup = 1;
        // Anchors are visited in the dictionary's key enumeration order. A jewel claimed by one
        // pattern is refused by later ones, so where patterns overlap, this order and the
        // ComboShapeType order decide which shape wins.
        foreach (string s in keys)
        {
            var jewel = _jewelDict[s];
            // Walks every value from START up to, but not including, COUNT; values with no case
            // label below do nothing.
            var i = ComboShapeType.START;
            do
            {
                // Re-checked before each shape, so once a shape claims this anchor, the remaining
                // shapes skip it. Three-in-a-row leaves its jewels unclaimed, so an anchor it
                // matched can still join another shape.
                if (jewel != null && !jewel.partOfAComboPattern)
                {
                    switch (i)
                    {
                        case ComboShapeType.ThreeInARow:
                            if (isThreeInARow(jewel, _jewelDict))
                            {
                                // Incremented only after _indexOfLastTouched has tagged the
                                // pattern with the current value, so each group id labels one
                                // pattern.
                                combinationGroup++;
                            }
                            break;
                        case ComboShapeType.FourInARow:
                            if (isFourInARow(jewel, _jewelDict))
                            {
                                combinationGroup++;
                            }
                            break;
                        case ComboShapeType.FiveInARow:
                            if (isFiveInARow(jewel, _jewelDict))
                            {
                                combinationGroup++;
                            }
                            break;
                        case ComboShapeType.LShape:
                            if (isLShaped(jewel, _jewelDict))
                            {
                                combinationGroup++;
                            }
                            break;
                        case ComboShapeType.TShape:
                            if (isTShaped(jewel, _jewelDict))
                            {
                                combinationGroup++;
                            }
                            break;
                        case ComboShapeType.PlusShape:
                            if (isPlusShaped(jewel, _jewelDict))
                            {
                                combinationGroup++;
                            }
                            break;
                    }
                }
                i++;
            }
            while (i < ComboShapeType.COUNT);
        }
        keys = new List<string>(_jewelDict.Keys);
        // Second pass: every jewel whose directionOfMatch is no longer NoMatch is flagged here.
        // The checks above hand each matched jewel a direction through updateInfo.
        foreach (var key in keys)
        {
            var jewel = _jewelDict[key];
            if (jewel.directionOfMatch != MatchDirection.NoMatch)
            {
                // Only the jewel picked by _indexOfLastTouched had its upgradeType set during the
                // shape checks. The other members, and every three-in-a-row member, take this
                // branch only if their upgradeType already equals JewelBreak.
                if (jewel.upgradeType == JewelBreakType.JewelBreak)
                {
                    jewel.jewel.state = jewel.jewel.state | JewelState.JewelWillBeBroken;
                }
                else
                {
                    // The pending next-break flag is cleared before the upgrade flag is set, so an
                    // upgraded jewel does not also carry JewelWillBeBreakAtNextBreak.
                    jewel.jewel.state = jewel.jewel.state & ~JewelState.JewelWillBeBreakAtNextBreak;
                    jewel.jewel.state = jewel.jewel.state | JewelState.JewelWillBeUpgraded;
                    jewel.jewel.setJewelUpgradeType(jewel.upgradeType);
                }
            }
        }
    }

    /// <summary>
    /// Looks for five matching jewels starting at the anchor, first along increasing columns
    /// (iteration 0), then along increasing rows (iteration 1). Iterations 2 and 3 leave isLegal
    /// false and find nothing. On a match, the most recently touched of the five becomes a
    /// JewelEliminator.
    /// </summary>
    private bool isFiveInARow(BattleFieldPatternJewel jewel, Dictionary<string, BattleFieldPatternJewel> gridJewels)
    {
        bool found = false;
        int iteration = 0;
        bool isLegal = false;
        int col = jewel.pos.col;
        int row = jewel.pos.row;
        // len is the offset of the last cell, so col + 4 < cols keeps the whole run inside the
        // grid; with 8 columns, for example, the anchor column may be at most 3.
        int len = 4;
        MatchDirection mDir = MatchDirection.Horizontal;
        BattleFieldPatternJewel[] list = new BattleFieldPatternJewel[5];
        do
        {
            isLegal = false;
            if (iteration == 0 && col + len < M3Constants.BATTLE_FIELD_GRID_SIZE.cols)
            {
                isLegal = true;
                list[0] = gridJewels[row + "," + col];
                list[1] = gridJewels[row + "," + (col + 1)];
                list[2] = gridJewels[row + "," + (col + 2)];
                list[3] = gridJewels[row + "," + (col + 3)];
                list[4] = gridJewels[row + "," + (col + 4)];
                mDir = MatchDirection.Horizontal;
            }
            else if (iteration == 1 && row + len < M3Constants.BATTLE_FIELD_GRID_SIZE.rows)
            {
                isLegal = true;
                list[0] = gridJewels[row + "," + col];
                list[1] = gridJewels[(row + 1) + "," + col];
                list[2] = gridJewels[(row + 2) + "," + col];
                list[3] = gridJewels[(row + 3) + "," + col];
                list[4] = gridJewels[(row + 4) + "," + col];
                mDir = MatchDirection.Vertical;
            }
            // Types match when the bitwise AND of all five is above zero, meaning they share at
            // least one bit. For example, 4,4,4,4,4 gives 4 and passes, while a 4 next to a 2
            // gives 0 and fails. None of the five may already belong to a pattern.
            if (isLegal && (list[0].jewel.getJewelType() & list[1].jewel.getJewelType() & list[2].jewel.getJewelType() & list[3].jewel.getJewelType() & list[4].jewel.getJewelType()) > 0 && !list[0].partOfAComboPattern && !list[1].partOfAComboPattern && !list[2].partOfAComboPattern && !list[3].partOfAComboPattern && !list[4].partOfAComboPattern)
            {
                found = true;
                // _indexOfLastTouched claims and tags all five cells before returning the index.
                // The upgrade type is then set on the chosen member only.
                list[_indexOfLastTouched(list, len, mDir)].upgradeType = JewelBreakType.JewelEliminator;
            }
            iteration++;
        } while (!found && iteration < 4);
        return found;
    }

    /// <summary>
    /// Same scan as isFiveInARow over four cells (len 3). The upgrade follows the orientation:
    /// RowEliminator for a run along a row, ColumnEliminator for a run along a column.
    /// </summary>
    private bool isFourInARow(BattleFieldPatternJewel jewel, Dictionary<string, BattleFieldPatternJewel> gridJewels)
    {
        bool found = false;
        int iteration = 0;
        bool isLegal = false;
        int col = jewel.pos.col;
        int row = jewel.pos.row;
        int len = 3;
        MatchDirection mDir = MatchDirection.Horizontal;
        BattleFieldPatternJewel[] list = new BattleFieldPatternJewel[4];
        var breakType = JewelBreakType.SingleBreak;
        do
        {
            isLegal = false;
            if (iteration == 0 && col + len < M3Constants.BATTLE_FIELD_GRID_SIZE.cols)
            {
                isLegal = true;
                list[0] = gridJewels[row + "," + col];
                list[1] = gridJewels[row + "," + (col + 1)];
                list[2] = gridJewels[row + "," + (col + 2)];
                list[3] = gridJewels[row + "," + (col + 3)];
                breakType = JewelBreakType.RowEliminator;
                mDir = MatchDirection.Horizontal;
            }
            else if (iteration == 1 && row + len < M3Constants.BATTLE_FIELD_GRID_SIZE.rows)
            {
                isLegal = true;
                list[0] = gridJewels[row + "," + col];
                list[1] = gridJewels[(row + 1) + "," + col];
                list[2] = gridJewels[(row + 2) + "," + col];
                list[3] = gridJewels[(row + 3) + "," + col];
                breakType = JewelBreakType.ColumnEliminator;
                mDir = MatchDirection.Vertical;
            }
            if (isLegal && (list[0].jewel.getJewelType() & list[1].jewel.getJewelType() & list[2].jewel.getJewelType() & list[3].jewel.getJewelType()) > 0 && !list[0].partOfAComboPattern && !list[1].partOfAComboPattern && !list[2].partOfAComboPattern && !list[3].partOfAComboPattern)
            {
                found = true;
                list[_indexOfLastTouched(list, len, mDir)].upgradeType = breakType;
            }
            iteration++;
        } while (!found && iteration < 4);
        return found;
    }

    /// <summary>
    /// Checks four L orientations, each made of three cells in a row and three in a column that
    /// share a corner. If one matches, the most recently touched of the five cells becomes a
    /// RowAndColumnEliminator.
    /// </summary>
    private bool isLShaped(BattleFieldPatternJewel jewel, Dictionary<string, BattleFieldPatternJewel> gridJewels)
    {
        bool found = false;
        int iteration = 0;
        bool isLegal = false;
        int col = jewel.pos.col;
        int row = jewel.pos.row;
        // len 2 is the offset of each arm's far end. It drives the bound checks and the cell
        // offsets and is passed on to updateInfo.
        int len = 2;
        BattleFieldPatternJewel[] array = new BattleFieldPatternJewel[5];
        do
        {
            isLegal = false;
            // Orientation 0: cols col..col+2 on the anchor row, then rows row+1 and row+2 in
            // column col+2; the corner is (row, col+2).
            if (iteration == 0 && col + len < M3Constants.BATTLE_FIELD_GRID_SIZE.cols && row + len < M3Constants.BATTLE_FIELD_GRID_SIZE.rows)
            {
                isLegal = true;
                array[0] = gridJewels[row + "," + col];
                array[1] = gridJewels[row + "," + (col + 1)];
                array[2] = gridJewels[row + "," + (col + 2)];
                array[3] = gridJewels[(row + 1) + "," + (col + len)];
                array[4] = gridJewels[(row + 2) + "," + (col + len)];
            }
            else if (iteration == 1 && col + len < M3Constants.BATTLE_FIELD_GRID_SIZE.cols && row + len < M3Constants.BATTLE_FIELD_GRID_SIZE.rows)
            {
                // Orientation 1: corner at the anchor, with one arm along rows row+1..row+2 and
                // the other along cols col+1..col+2.
                isLegal = true;
                array[0] = gridJewels[row + "," + col];
                array[1] = gridJewels[(row + 1) + "," + col];
                array[2] = gridJewels[(row + 2) + "," + col];
                array[3] = gridJewels[row + "," + (col + 1)];
                array[4] = gridJewels[row + "," + (col + len)];
            }
            else if (iteration == 2 && col + len < M3Constants.BATTLE_FIELD_GRID_SIZE.cols && row + len < M3Constants.BATTLE_FIELD_GRID_SIZE.rows)
            {
                // Orientation 2: column col for rows row..row+2, with the corner at (row+2, col)
                // and an arm out to col+1 and col+2.
                isLegal = true;
                array[0] = gridJewels[row + "," + col];
                array[1] = gridJewels[(row + 1) + "," + col];
                array[2] = gridJewels[(row + len) + "," + col];
                array[3] = gridJewels[(row + len) + "," + (col + 1)];
                array[4] = gridJewels[(row + len) + "," + (col + len)];
            }
            else if (iteration == 3 && col - len >= 0 && row + len < M3Constants.BATTLE_FIELD_GRID_SIZE.rows)
            {
                // Orientation 3: the same column as orientation 2, with the arm going to col-1 and
                // col-2; this needs col >= 2.
                isLegal = true;
                array[0] = gridJewels[row + "," + col];
                array[1] = gridJewels[(row + 1) + "," + col];
                array[2] = gridJewels[(row + len) + "," + col];
                array[3] = gridJewels[(row + len) + "," + (col - 1)];
                array[4] = gridJewels[(row + len) + "," + (col - 2)];
            }
            if (isLegal && (array[0].jewel.getJewelType() & array[1].jewel.getJewelType() & array[2].jewel.getJewelType() & array[3].jewel.getJewelType() & array[4].jewel.getJewelType()) > 0 && !array[0].partOfAComboPattern && !array[1].partOfAComboPattern && !array[2].partOfAComboPattern && !array[3].partOfAComboPattern && !array[4].partOfAComboPattern)
            {
                found = true;
                array[_indexOfLastTouched(array, len, MatchDirection.Both)].upgradeType = JewelBreakType.RowAndColumnEliminator;
            }
            iteration++;
        } while (!found && iteration < 4);
        return found;
    }

    /// <summary>
    /// Checks four T orientations of five cells, each a bar of three with a two-cell stem from its
    /// middle. If one matches, the most recently touched cell becomes a DiagonalEliminator.
    /// </summary>
    private bool isTShaped(BattleFieldPatternJewel jewel, Dictionary<string, BattleFieldPatternJewel> gridJewels)
    {
        bool found = false;
        int iteration = 0;
        bool isLegal = false;
        int col = jewel.pos.col;
        int row = jewel.pos.row;
        // len 5 is not used for bounds; every orientation checks its own offsets, and len only
        // reaches updateInfo.
        int len = 5;
        BattleFieldPatternJewel[] array = new BattleFieldPatternJewel[5];
        do
        {
            isLegal = false;
            if (iteration == 0 && col + 2 < M3Constants.BATTLE_FIELD_GRID_SIZE.cols && row + 2 < M3Constants.BATTLE_FIELD_GRID_SIZE.rows)
            {
                // Orientation 0: bar along the anchor row at cols col..col+2, with the stem at
                // (row+1, col+1) and (row+2, col+1).
                isLegal = true;
                array[0] = gridJewels[row + "," + col];
                array[1] = gridJewels[row + "," + (col + 1)];
                array[2] = gridJewels[(row + 1) + "," + (col + 1)];
                array[3] = gridJewels[(row + 2) + "," + (col + 1)];
                array[4] = gridJewels[row + "," + (col + 2)];
            }
            else if (iteration == 1 && col + 2 < M3Constants.BATTLE_FIELD_GRID_SIZE.cols && row + 2 < M3Constants.BATTLE_FIELD_GRID_SIZE.rows)
            {
                // Orientation 1: bar down column col at rows row..row+2, with the stem at (row+1,
                // col+1) and (row+1, col+2).
                isLegal = true;
                array[0] = gridJewels[row + "," + col];
                array[1] = gridJewels[(row + 1) + "," + col];
                array[2] = gridJewels[(row + 1) + "," + (col + 1)];
                array[3] = gridJewels[(row + 1) + "," + (col + 2)];
                array[4] = gridJewels[(row + 2) + "," + col];
            }
            else if (iteration == 2 && col - 1 >= 0 && col + 1 < M3Constants.BATTLE_FIELD_GRID_SIZE.cols && row + 2 < M3Constants.BATTLE_FIELD_GRID_SIZE.rows)
            {
                // Orientation 2: stem down column col, with the crossbar on row+2 from col-1 to
                // col+1; this needs a column on each side of the anchor.
                isLegal = true;
                array[0] = gridJewels[row + "," + col];
                array[1] = gridJewels[(row + 1) + "," + col];
                array[2] = gridJewels[(row + 2) + "," + col];
                array[3] = gridJewels[(row + 2) + "," + (col - 1)];
                array[4] = gridJewels[(row + 2) + "," + (col + 1)];
            }
            else if (iteration == 3 && col - 2 >= 0 && row + 2 < M3Constants.BATTLE_FIELD_GRID_SIZE.rows)
            {
                // Orientation 3: bar down column col, with the stem at (row+1, col-1) and (row+1,
                // col-2).
                isLegal = true;
                array[0] = gridJewels[row + "," + col];
                array[1] = gridJewels[(row + 1) + "," + col];
                array[2] = gridJewels[(row + 1) + "," + (col - 1)];
                array[3] = gridJewels[(row + 1) + "," + (col - 2)];
                array[4] = gridJewels[(row + 2) + "," + col];
            }
            if (isLegal && (array[0].jewel.getJewelType() & array[1].jewel.getJewelType() & array[2].jewel.getJewelType() & array[3].jewel.getJewelType() & array[4].jewel.getJewelType()) > 0 && !array[0].partOfAComboPattern && !array[1].partOfAComboPattern && !array[2].partOfAComboPattern && !array[3].partOfAComboPattern && !array[4].partOfAComboPattern)
            {
                found = true;
                array[_indexOfLastTouched(array, len, MatchDirection.Both)].upgradeType = JewelBreakType.DiagonalEliminator;
            }
            iteration++;
        } while (!found && iteration < 4);
        return found;
    }

    /// <summary>
    /// Checks a five-cell cross from two anchors. Iteration 0 treats the anchor as the arm left of
    /// the center (row, col+1). Iteration 1 treats it as the arm above the center (row+1, col). A
    /// hit claims all five cells, so the same cross is refused when reached from its other arm.
    /// Iterations 2 and 3 find nothing. The chosen cell becomes a CubeBombBreak.
    /// </summary>
    private bool isPlusShaped(BattleFieldPatternJewel jewel, Dictionary<string, BattleFieldPatternJewel> gridJewels)
    {
        bool found = false;
        int iteration = 0;
        bool isLegal = false;
        int col = jewel.pos.col;
        int row = jewel.pos.row;
        int len = 5;
        BattleFieldPatternJewel[] array = new BattleFieldPatternJewel[5];
        do
        {
            isLegal = false;
            // Needs one row on each side of the anchor row and two more columns to the right.
            if (iteration == 0 && col + 2 < M3Constants.BATTLE_FIELD_GRID_SIZE.cols && row - 1 >= 0 && row + 1 < M3Constants.BATTLE_FIELD_GRID_SIZE.rows)
            {
                isLegal = true;
                array[0] = gridJewels[row + "," + col];
                array[1] = gridJewels[row + "," + (col + 1)];
                array[2] = gridJewels[(row + 1) + "," + (col + 1)];
                array[3] = gridJewels[(row - 1) + "," + (col + 1)];
                array[4] = gridJewels[row + "," + (col + 2)];
            }
            else if (iteration == 1 && col - 1 >= 0 && col + 1 < M3Constants.BATTLE_FIELD_GRID_SIZE.cols && row + 2 < M3Constants.BATTLE_FIELD_GRID_SIZE.rows)
            {
                isLegal = true;
                array[0] = gridJewels[row + "," + col];
                array[1] = gridJewels[(row + 1) + "," + col];
                array[2] = gridJewels[(row + 1) + "," + (col - 1)];
                array[3] = gridJewels[(row + 1) + "," + (col + 1)];
                array[4] = gridJewels[(row + 2) + "," + col];
            }
            if (isLegal && (array[0].jewel.getJewelType() & array[1].jewel.getJewelType() & array[2].jewel.getJewelType() & array[3].jewel.getJewelType() & array[4].jewel.getJewelType()) > 0 && !array[0].partOfAComboPattern && !array[1].partOfAComboPattern && !array[2].partOfAComboPattern && !array[3].partOfAComboPattern && !array[4].partOfAComboPattern)
            {
                found = true;
                array[_indexOfLastTouched(array, len, MatchDirection.Both)].upgradeType = JewelBreakType.CubeBombBreak;
            }
            iteration++;
        } while (!found && iteration < 4);
        return found;
    }

    /// <summary>
    /// Looks for three matching jewels along increasing columns, then along increasing rows. Unlike
    /// the other shapes, it sets no upgradeType and calls _indexOfLastTouched with markPattern
    /// false. Its jewels are tagged, animated and given a group, but stay free for other shapes,
    /// and the returned index is ignored.
    /// </summary>
    private bool isThreeInARow(BattleFieldPatternJewel jewel, Dictionary<string, BattleFieldPatternJewel> gridJewels)
    {
        bool found = false;
        int iteration = 0;
        bool isLegal = false;
        int col = jewel.pos.col;
        int row = jewel.pos.row;
        int len = 2;
        var mDir = MatchDirection.Horizontal;
        BattleFieldPatternJewel[] array = new BattleFieldPatternJewel[3];
        do
        {
            isLegal = false;
            if (iteration == 0 && col + len < M3Constants.BATTLE_FIELD_GRID_SIZE.cols)
            {
                isLegal = true;
                array[0] = gridJewels[row + "," + col];
                array[1] = gridJewels[row + "," + (col + 1)];
                array[2] = gridJewels[row + "," + (col + 2)];
                mDir = MatchDirection.Horizontal;
            }
            else if (iteration == 1 && row + len < M3Constants.BATTLE_FIELD_GRID_SIZE.rows)
            {
                isLegal = true;
                array[0] = gridJewels[row + "," + col];
                array[1] = gridJewels[(row + 1) + "," + col];
                array[2] = gridJewels[(row + 2) + "," + col];
                mDir = MatchDirection.Vertical;
            }
            if (isLegal && (array[0].jewel.getJewelType() & array[1].jewel.getJewelType() & array[2].jewel.getJewelType()) > 0 && !array[0].partOfAComboPattern && !array[1].partOfAComboPattern && !array[2].partOfAComboPattern)
            {
                found = true;
                _indexOfLastTouched(array, len, mDir, false);
            }
            iteration++;
        } while (!found && iteration < 4);
        return found;
    }

    /// <summary>
    /// Returns the index of the jewel with the latest lastTouchedTime. For every member it also
    /// sets partOfAComboPattern to markPattern and starts the cell's pattern-found animation. It
    /// then passes len, the member's position j, mDir and the current combinationGroup to
    /// updateInfo. The callers depend on these side effects as much as on the index.
    /// </summary>
    private int _indexOfLastTouched(BattleFieldPatternJewel[] list, int len, MatchDirection mDir, bool markPattern = true)
    {
        // The comparison is strictly greater, so ties keep the earliest index, and if no time
        // exceeds DateTime.MinValue the result is 0. For example, times t, t+2s, t+2s give index
        // 1.
        DateTime maxTime = DateTime.MinValue;
        int index = 0;
        for (int j = 0; j < list.Length; j++)
        {
            if (list[j].jewel.lastTouchedTime > maxTime)
            {
                maxTime = list[j].jewel.lastTouchedTime;
                index = j;
            }
            list[j].partOfAComboPattern = markPattern;
            list[j].cell.patternFoundAnimation();
            list[j].updateInfo(len, j, mDir, combinationGroup);
        }
        return index;
    }
}
