// Stands in for the EnhancedScroller asset (EnhancedUI.EnhancedScroller): a list view that asks its
// delegate for the number of cells and each cell's view. Nothing is recycled or scrolled: every cell
// is made and parented under the scroller, in data order, when it (re)loads.
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	public interface IEnhancedScrollerDelegate
	{
		int GetNumberOfCells(EnhancedScroller scroller);
		float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
		EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
	}

	public class EnhancedScrollerCellView : MonoBehaviour
	{
		public string cellIdentifier;
	}

	public class EnhancedScroller : MonoBehaviour
	{
		IEnhancedScrollerDelegate _delegate;
		bool _reloadData;
		readonly List<EnhancedScrollerCellView> _cells = new List<EnhancedScrollerCellView>();

		/// <summary>A new delegate reloads the list on the next frame.</summary>
		public IEnhancedScrollerDelegate Delegate
		{
			get { return _delegate; }
			set { _delegate = value; _reloadData = true; }
		}

		public void ReloadData()
		{
			_reloadData = false;
			foreach (EnhancedScrollerCellView cell in _cells)
				if (cell != null) Destroy(cell.gameObject);
			_cells.Clear();
			if (_delegate == null) return;
			int count = _delegate.GetNumberOfCells(this);
			for (int i = 0; i < count; i++)
			{
				EnhancedScrollerCellView cell = _delegate.GetCellView(this, i, i);
				cell.transform.SetParent(transform, false);
				cell.gameObject.SetActive(true);
				_cells.Add(cell);
			}
		}

		void Update()
		{
			if (_reloadData) ReloadData();
		}
	}
}
