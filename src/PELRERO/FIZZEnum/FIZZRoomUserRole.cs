/*
 * Member is -1, so the default value 0 is SuperModerator, not Member.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZRoomUserRole
    {
        RoleRoomMember = -1,
        RoleRoomSuperModerator,
        RoleRoomModerator,
        RoleRoomListener
    }
}
