/*
 * Feeds an EnhancedScroller the pending join requests. SetData copies them into a list, becomes
 * the scroller's delegate and reloads it. The scroller then asks for the count, a fixed 220 height
 * and each row's cell.
 */
using System.Collections.Generic;
using UnityEngine;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// Scroller delegate that lists the pending join requests, a JoinRequestCell each.
/// </summary>
public class JoinRequestScroll : MonoBehaviour, IEnhancedScrollerDelegate
{
	private List<JoinRequest> requests = new List<JoinRequest>();
	private JoinRequestPopup controller;

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return requests.Count;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return 220f;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		// Each call loads and instantiates a new cell from Resources.
		JoinRequestCell cell = Instantiate(Resources.Load("JoinRequestCell") as GameObject).GetComponent<JoinRequestCell>();
		cell.Populate(requests[dataIndex], dataIndex, controller);
		return cell;
	}

	public void SetData(Dictionary<int, JoinRequest> requestsDict, JoinRequestPopup controller)
	{
		// The popup must be set before ReloadData, since each cell gets it.
		this.controller = controller;
		// Rows follow the dictionary's enumeration order, not sorted by request id.
		requests = new List<JoinRequest>(requestsDict.Values);
		EnhancedScroller scroller = GetComponent<EnhancedScroller>();
		scroller.Delegate = this;
		scroller.ReloadData();
	}
}
