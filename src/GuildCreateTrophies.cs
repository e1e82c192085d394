/*
 * Picks the minimum trophy count a player needs to join, stepping through a fixed list of six
 * thresholds and hiding an arrow at either end.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class GuildCreateTrophies : MonoBehaviour 
{
	public GuildCreateTrophiesReferences references = null;

    private int currentTrophiesIndex = 0;
    private List<int> trophies = new List<int>();

    /// <summary>
    /// Only valid after Init, since the list is empty until then.
    /// </summary>
    public int GetRequiredTrophies()
    {
        return trophies[currentTrophiesIndex];
    }

    public void Init(int currentTrophies)
	{
        trophies.Add(0);
        trophies.Add(400);
        trophies.Add(800);
        trophies.Add(1500);
        trophies.Add(2500);
        trophies.Add(4000);

        currentTrophiesIndex = 0;
        // A value found in the list selects its index, so 1500 gives index 3. A value not in the
        // list, such as 1000, falls back to index 0, which is 0 trophies.
        for(int i = 0; i < trophies.Count; ++i)
        {
            if (trophies[i] == currentTrophies)
            {
                currentTrophiesIndex = i;
                break;
            }
        }

        // Init only hides arrows and never shows them.
        if (currentTrophiesIndex == 0)
        {
            references.leftBtn.SetActive(false);
        }
        // Index 5, the 4000 threshold, hides the right arrow since 5 + 1 >= 6.
        if (currentTrophiesIndex + 1 >= trophies.Count)
        {
            references.rightBtn.SetActive(false);
        }

        references.trophies.text = trophies[currentTrophiesIndex].ToString();
    }

    public void RightClicked()
    {
        if (currentTrophiesIndex + 1 < trophies.Count)
        {
            ++currentTrophiesIndex;
            references.trophies.text = trophies[currentTrophiesIndex].ToString();
            references.leftBtn.SetActive(true);
        }        
        if (currentTrophiesIndex + 1 >= trophies.Count)
        {
            references.rightBtn.SetActive(false);
        }
    }

    public void LeftClicked()
    {
        if (currentTrophiesIndex > 0)
        {
            --currentTrophiesIndex;
            references.trophies.text = trophies[currentTrophiesIndex].ToString();
            references.rightBtn.SetActive(true);
        }
        if (currentTrophiesIndex <= 0)
        {
            references.leftBtn.SetActive(false);
        }
    }

}
