/*
 * Action delivery states; numbering starts at 1, so 0 has no name.
 */
namespace PELRERO.FIZZEnum
{
	public enum FIZZActionState
	{
		ActionStatePending = 1,
		ActionStateSent,
		ActionStatePublished,
		ActionStateFailed,
		ActionStateRejected,
	}
}
