/*
 * Lets the player step through emblem indices from 0 to one less than the number of entries in
 * GuildUtils.EmblemsDictionary, redrawing the three emblem layers and hiding an arrow at either
 * end.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class GuildCreateEmblem : MonoBehaviour 
{
	public GuildCreateEmblemReferences references = null;

    private int currentEmblemIndex = 0;

	public int CurrentEmblem()
	{
		return currentEmblemIndex;
	}
	
	public void Init(int currentEmblem)
	{
        currentEmblemIndex = currentEmblem;
        // Init only hides arrows and never shows one, so an arrow not at an end keeps whatever
        // state it had.
        if (currentEmblemIndex == 0)
        {
            references.leftBtn.SetActive(false);
        }
        // With 5 emblems, index 4 hides the right arrow because 4 + 1 >= 5.
        if (currentEmblemIndex + 1 >= GuildUtils.EmblemsDictionary.Count)
        {
            references.rightBtn.SetActive(false);
        }
        GuildUtils.SetEmblem(references.emblemOuter, references.emblemInner, references.emblem, currentEmblemIndex);
	}

	public void RightClicked()
	{
        // A step right always makes a step left possible again, so the left arrow is shown.
        if (currentEmblemIndex + 1 < GuildUtils.EmblemsDictionary.Count)
        {
            ++currentEmblemIndex;
            GuildUtils.SetEmblem(references.emblemOuter, references.emblemInner, references.emblem, currentEmblemIndex);
            references.leftBtn.SetActive(true);
        }
        if (currentEmblemIndex + 1 >= GuildUtils.EmblemsDictionary.Count)
        {
            references.rightBtn.SetActive(false);
        }		
	}

	public void LeftClicked()
	{
		if (currentEmblemIndex > 0)
		{
            --currentEmblemIndex;
            GuildUtils.SetEmblem(references.emblemOuter, references.emblemInner, references.emblem, currentEmblemIndex);
            references.rightBtn.SetActive(true);
        }
        if (currentEmblemIndex <= 0)
        {
            references.leftBtn.SetActive(false);
        }
	}

}
