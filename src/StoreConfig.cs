/*
 * Holds in-app product id constants and a static InappItem map that each StoreConfig construction
 * reloads from DBManager, and GetInappItem reads from that map.
 */
using System.Collections.Generic;

/// <summary>
/// Store config.
/// </summary>
public class StoreConfig
{
		public const string PRODUCT_ID_INAPP2 = "com.match3.inapp2";
		public const string PRODUCT_ID_INAPP5 = "com.match3.inapp5";			
		public const string PRODUCT_ID_INAPP10 = "com.match3.inapp10";
		public const string PRODUCT_ID_INAPP30 = "com.match3.inapp30";
		public const string PRODUCT_ID_INAPP50 = "com.match3.inapp50";
		public const string PRODUCT_ID_INAPP100 = "com.match3.inapp100";

		static Dictionary<string, InappItem> inappDic = new Dictionary<string, InappItem> ();

		public StoreConfig ()
		{
				inappDic.Clear ();
				inappDic = DBManager.getInappItems ();
		}

		public static InappItem GetInappItem (string itemId)
		{
				// The dictionary indexer throws KeyNotFoundException for an unknown id, and for
				// every id before any StoreConfig has been constructed.
				return inappDic [itemId];
		}
}
