/*
 * Picks the guild's entry type from Open, Close and Invite, in that order, showing the enum name
 * as the label and hiding an arrow at either end.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GuildCreateType : MonoBehaviour 
{
    public GuildCreateTypeReferences references = null;

    private int currentTypeIndex = 0;
    private List<GuildConstants.GuildType> types = new List<GuildConstants.GuildType>();

	public GuildConstants.GuildType GetSelectedType()
    {
        return types[currentTypeIndex];
    }
	
	/// <summary>
	/// currentType is the enum's integer value; a value matching none of the three falls back to
	/// Open at index 0.
	/// </summary>
	public void Init(int currentType)
	{
        types.Add(GuildConstants.GuildType.Open);
        types.Add(GuildConstants.GuildType.Close);
        types.Add(GuildConstants.GuildType.Invite);

        currentTypeIndex = 0;
        // Matches on the cast integer, so the list index and the enum value need not be the same.
        for (int i = 0; i < types.Count; ++i)
        {
            if ((int)types[i] == currentType)
            {
                currentTypeIndex = i;
                break;
            }
        }

        if (currentTypeIndex == 0)
        {
            references.leftBtn.SetActive(false);
        }
        if (currentTypeIndex + 1 >= types.Count)
        {
            references.rightBtn.SetActive(false);
        }

        // The label is the enum member's name as written, such as "Close", not a localized string.
        references.type.text = types[currentTypeIndex].ToString();
	}

	public void RightClicked()
	{
        if (currentTypeIndex + 1 < types.Count)
        {
            ++currentTypeIndex;
            references.type.text = types[currentTypeIndex].ToString();
            references.leftBtn.SetActive(true);
        }
        if (currentTypeIndex + 1 >= types.Count)
        {
            references.rightBtn.SetActive(false);
        }
    }

	public void LeftClicked()
	{
        if (currentTypeIndex > 0)
        {
            --currentTypeIndex;
            references.type.text = types[currentTypeIndex].ToString();
            references.rightBtn.SetActive(true);
        }
        if (currentTypeIndex <= 0)
        {
            references.leftBtn.SetActive(false);
        }		
	}

}
