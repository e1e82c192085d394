/*
 * Holds one skill's definition: its id, function id, raw parameter string, mana cost, title and
 * description. The constructor sets them all once through setValues, and getters read them back.
 * Nothing changes them afterward, and Title and Description are private, so only this class can
 * read them.
 */
using UnityEngine;

public class MetaSkill
{
	private int _id;
	private int _skillFuncId;
	private string _parameters;
	private int _manaRequired;
	private string _title;
	private string _description;

	public MetaSkill(int skillId, int skillFuncId, string parameters, int manaRequired, string title, string description)
	{
		setValues(skillId, skillFuncId, parameters, manaRequired, title, description);
	}

	public int Id
	{
		get { return _id; }
	}

	public int SkillFuncId
	{
		get { return _skillFuncId; }
	}

	public string Parameters
	{
		get { return _parameters; }
	}

	public int ManaRequired
	{
		get { return _manaRequired; }
	}

	private string Title
	{
		get { return _title; }
	}

	private string Description
	{
		get { return _description; }
	}

	private void setValues(int skillId, int skillFuncId, string parameters, int manaRequired, string title, string description)
	{
		this._id = skillId;
		this._skillFuncId = skillFuncId;
		this._parameters = parameters;
		this._manaRequired = manaRequired;
		this._title = title;
		this._description = description;
	}
}
