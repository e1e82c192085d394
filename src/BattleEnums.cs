/// <summary>Who plays a side: the player on this device, the other player over Photon, or the AI.</summary>
public enum PlayerType
{
	Local,
	Remote,
	AI
}

/// <summary>What a hero's skill does, as the skills sort themselves.</summary>
public enum SkillType
{
	NotSet,
	Attack,
	Defense,
	Active
}

/// <summary>The skill functions as the static data numbers them (MetaHero.primary_skill_function_id).</summary>
public enum SkillFunctionType
{
	SkillFunctionCreateComboTiles = 1,
	SkillFunctionHeal = 2,
	SkillFunctionAttack = 3,
	SkillFunctionBoostAttack = 4,
	SkillFunctionDecreaseAttack = 5,
	SkillFunctionAlterBoardDrag = 6,
	SkillFunctionHealPercentage = 7,
	SkillFunctionStealMana = 8,
	SkillFunctionStealMoves = 9,
	SkillFunctionAddMoves = 10,
	SkillFunctionStealHP = 11,
	SkillFunctionCreateDeadTiles = 12
}

/// <summary>The effect a hero's skill shows.</summary>
public enum SpecialSkill
{
	None,
	BoardComboTiles,
	Heal,
	Attack,
	BoostAttack,
	Defense,
	BoardFreeze,
	BoardRock,
	BoardAlterSpeed,
	HealPercentage,
	StealMana,
	StealMoves,
	AddMoves,
	StealHP
}

/// <summary>The modifier a power-up badge follows.</summary>
public enum PowerUpIconType
{
	Attack,
	Defense
}

/// <summary>What a battle action sent over the network was.</summary>
public enum BattleFieldActionActionType
{
	JewelBreak,
	Skill
}
