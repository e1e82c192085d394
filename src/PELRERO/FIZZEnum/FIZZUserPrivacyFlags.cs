/*
 * A plain enum, not [Flags]: None 0, Friends 1, Everyone 2, not meant as bits.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZUserPrivacyFlags
    {
        UserPrivacyNone = 0,
        UserPrivacyFriends,
        UserPrivacyEveryone
    }

}
