using System;

/// <summary>
/// A jewel's colour, one bit each, so a match is found by ANDing types (ALL matches any). Fire,
/// Water and Earth have the Faction values, because a leader's faction is cast to its jewel and back.
/// </summary>
[Flags]
public enum JewelType
{
	NONE = 0,
	Attack = 1,
	Health = 2,
	Fire = 4,
	Water = 8,
	Earth = 16,
	ALL = Attack | Health | Fire | Water | Earth
}

/// <summary>
/// A jewel's state: bits set and cleared on their own as its animations begin and end.
/// </summary>
[Flags]
public enum JewelState
{
	JewelReady = 1,
	JewelMoving = 2,
	JewelBreaking = 4,
	JewelDestroyed = 8,
	JewelSettled = 16,
	JewelWillBeBroken = 32,
	JewelWillBeUpgraded = 64,
	JewelWillBeBreakAtNextBreak = 128
}

/// <summary>
/// How a jewel breaks. JewelBreak (0) is a pattern jewel's "just break"; the special breakers come
/// after None, so "greater than None" means special.
/// </summary>
public enum JewelBreakType
{
	JewelBreak = 0,
	Normal,
	SingleBreak,
	None,
	RowEliminator,
	ColumnEliminator,
	RowAndColumnEliminator,
	DiagonalEliminator,
	CubeBombBreak,
	JewelEliminator
}

[Flags]
public enum MatchDirection
{
	NoMatch = 0,
	Horizontal = 1,
	Vertical = 2,
	Both = Horizontal | Vertical
}

/// <summary>
/// The shapes markMatches tries from each anchor, in this order: the largest first, so a longer
/// line or a shape claims its jewels before a three-in-a-row does.
/// </summary>
public enum ComboShapeType
{
	START = 0,
	FiveInARow,
	PlusShape,
	TShape,
	LShape,
	FourInARow,
	ThreeInARow,
	COUNT
}

/// <summary>How the board is played: swapping two neighbours (slower swap animation) or dragging.</summary>
public enum BoardType
{
	SwapMatch,
	DragMatch
}
