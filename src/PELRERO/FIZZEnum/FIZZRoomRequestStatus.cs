/*
 * Status of a room request; NotFound is 0, the default.
 */
namespace PELRERO.FIZZEnum
{
	public enum FIZZRoomRequestStatus
	{
		RoomRequestStatusNotFound,
		RoomRequestStatusAccepted,
		RoomRequestStatusRejected,
		RoomRequestStatusPending,
		RoomRequestStatusCancelled,
	}
}
