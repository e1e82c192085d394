/// <summary>
/// Holds one board cell's data during match detection: the cell, its jewel and its grid position,
/// where pos stays at (-1, -1) until PatternJewelWithCell copies them from a cell. Each updateInfo
/// call stores the run length and this jewel's place in that run for one axis only. A direction
/// that is neither Horizontal nor Vertical stores no length but is still ORed into
/// directionOfMatch, so directions from successive calls add up. Every call also sets the jewel's
/// combination group and promotes a Normal jewel to SingleBreak, leaving any other break type as it
/// is.
/// </summary>
public class BattleFieldPatternJewel
{
    public bool breakTypeVisited = false;
    public BattleFieldCell cell = null;
    public BattleFieldJewel jewel = null;
    public GridPos pos = new GridPos(-1, -1);
    public bool partOfAComboPattern = false;
    public int lengthOfMatchHorizontal = 0;
    public int positionInMatchHorizontal = 0;
    public int lengthOfMatchVertical = 0;
    public int positionInMatchVertical = 0;

    public JewelBreakType upgradeType;
    public MatchDirection directionOfMatch;

    public static BattleFieldPatternJewel PatternJewelWithCell(BattleFieldCell cell)
    {
        BattleFieldPatternJewel battleFieldPatternJewel = new BattleFieldPatternJewel();
        battleFieldPatternJewel.cell = cell;
        battleFieldPatternJewel.jewel = cell.jewel;
        battleFieldPatternJewel.pos = cell.pos;
        return battleFieldPatternJewel;
    }

    public void updateInfo(int matchLength, int positionInMatch, MatchDirection matchDirection, int combinationGroup)
    {
        if (matchDirection == MatchDirection.Horizontal)
        {
            this.lengthOfMatchHorizontal = matchLength;
            this.positionInMatchHorizontal = positionInMatch;
        }
        else if (matchDirection == MatchDirection.Vertical)
        {
            this.lengthOfMatchVertical = matchLength;
            this.positionInMatchVertical = positionInMatch;
        }

        this.directionOfMatch |= matchDirection;

        jewel.setCombinationGroup(combinationGroup);

        if (this.jewel.getJewelBreakType() == JewelBreakType.Normal)
        {
            this.jewel.setJewelBreakType(JewelBreakType.SingleBreak);
        }
    }
}
