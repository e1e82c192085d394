/*
 * User role: ordinary user (0, the default) or moderator (1).
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZUserRole
    { 
        UserRoleUser = 0,
        UserRoleModerator
    }
}
