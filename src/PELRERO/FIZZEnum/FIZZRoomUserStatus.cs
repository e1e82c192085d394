/*
 * A user's status in a room, with explicit values from 0 to 10. No member has 3, and NotFound (0)
 * is the default.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZRoomUserStatus
    {
        RoomUserStatusNotFound = 0,
        RoomUserStatusInvited = 1,
        RoomUserStatusJoined = 2,
        RoomUserStatusKicked = 4,
        RoomUserStatusLeft = 5,
        RoomUserStatusJoinRequestSent = 6,
        RoomUserStatusJoinRequestRejected = 7,
        RoomUserStatusCanceledJoinRequest = 8,
        RoomUserStatusRejectedJoinInvitation = 9,
        RoomUserStatusAdminCanceledJoinRequest = 10
    }
}
