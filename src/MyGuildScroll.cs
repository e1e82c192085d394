/*
 * Feeds guild members to an EnhancedScroller: SetData copies the dictionary values into a list and
 * makes this the scroller's delegate, and each row is a GuildInfoCell 220 units tall.
 */
using System.Collections.Generic;
using UnityEngine;
using EnhancedUI.EnhancedScroller;

public class MyGuildScroll : MonoBehaviour, IEnhancedScrollerDelegate
{
    private GameObject cachedCell = null;

    private List<GuildMember> members = new List<GuildMember>();

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return members.Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        return 220;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        GuildInfoCell infoCell = GetCachedCell();
        infoCell.Populate(members[dataIndex], dataIndex);
        return infoCell;
    }

    /// <summary>
    /// The prefab is loaded from Resources once and kept, but a new instance is made for each cell
    /// request.
    /// </summary>
    private GuildInfoCell GetCachedCell()
    {
        if(cachedCell == null)
        {
            cachedCell = Resources.Load("GuildInfoCell") as GameObject;
        }
        GameObject go = Instantiate(cachedCell);
        return go.GetComponent<GuildInfoCell>();
    }

    public void SetData(Dictionary<string, GuildMember> membersDic, GuildConstants.GuildUICreation creation, MyGuildController controller)
    {
        // Rows follow the dictionary's value order; the list is replaced, not merged.
        members = new List<GuildMember>(membersDic.Values);
        gameObject.GetComponent<EnhancedScroller>().Delegate = this;
    }
}
