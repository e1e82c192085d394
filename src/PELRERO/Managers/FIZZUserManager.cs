/*
 * Gives out one FIZZManager per internal id from a single instance made on first use; the first
 * request for an id builds its manager, and later requests return that same object.
 */
using System.Collections.Generic;

namespace PELRERO.Managers
{
	/// <summary>One FIZZManager per signed-in user, by internal FIZZ id, made on first use.</summary>
	internal class FIZZUserManager
	{
		static FIZZUserManager instance;
		/// <summary>
		/// Keyed by internal id; nothing here ever removes an entry.
		/// </summary>
		readonly Dictionary<int, FIZZManager> managers = new Dictionary<int, FIZZManager>();

		public static FIZZUserManager Instance
		{
			get
			{
				if (instance == null)
					instance = new FIZZUserManager();
				return instance;
			}
		}

		public FIZZManager GetFizzManagerForUser(int internalFizzId)
		{
			FIZZManager manager;
			if (!managers.TryGetValue(internalFizzId, out manager))
			{
				manager = new FIZZManager(internalFizzId);
				managers[internalFizzId] = manager;
			}
			return manager;
		}
	}
}
