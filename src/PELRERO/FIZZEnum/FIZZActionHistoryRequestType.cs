/*
 * Kinds of action-history request: a sync or a page fetch.
 */
namespace PELRERO.FIZZEnum
{
	enum FIZZActionHistoryRequestType
	{
		SyncRequest,
		PageRequest
	}
}
