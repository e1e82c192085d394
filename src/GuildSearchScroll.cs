/*
 * Acts as the EnhancedScroller data source for a guild list. SetData stores the guilds, settings
 * and controller, makes this the scroller's delegate and reloads. The scroller then asks for the
 * cell count, a fixed 220 size per row and a view for each index. Each view is a new instance of a
 * prefab loaded from Resources and populated with that index.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;

public class GuildSearchScroll : MonoBehaviour, IEnhancedScrollerDelegate
{
		private List<GuildData> guilds = new List<GuildData>();
		/// <summary>
		/// The prefab is loaded on the first cell request and kept for later instantiations.
		/// </summary>
		private GameObject cachedCell = null;
		private IGuildsListController controller;
		private EnhancedScroller enhancedScroller;
		private GuildSettings settings;

		public int GetNumberOfCells (EnhancedScroller scroller)
		{
				return guilds.Count;
		}

		public float GetCellViewSize (EnhancedScroller scroller, int dataIndex)
		{
				return 220f;
		}

		public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
				var cell = GetCachedCell ();

				cell.Populate (guilds [dataIndex], settings, dataIndex, controller);

				return cell;
		}

		private GuildSearchCell GetCachedCell ()
		{
				if (cachedCell == null) {
						cachedCell = Resources.Load ("GuildSearchCell") as GameObject;
				}

				var cell = Instantiate (cachedCell);

				return cell.GetComponent<GuildSearchCell> ();
		}

		public void SetData (List<GuildData> guilds, GuildSettings settings, IGuildsListController controller)
		{
				this.controller = controller;
				this.guilds = guilds;
				this.settings = settings;

				// The delegate is wired only on the first call, and later calls just swap the data
				// and reload.
				if (enhancedScroller == null) {
						enhancedScroller = gameObject.GetComponent<EnhancedScroller> ();
						enhancedScroller.Delegate = this;
				}

				enhancedScroller.ReloadData ();
		}
}
