/*
 * Room privacy levels with explicit values 1, 2, 3, 5 and 7; no member has 4 or 6.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZRoomPrivacySetting
    {
        RoomPrivacySettingPublic = 1,
        RoomPrivacySettingPrivateClosed = 2,
        RoomPrivacySettingPrivateInviteOnly = 3,
        RoomPrivacySettingPrivateInviteOnlyPassword = 5,
        RoomPrivacySettingSecret = 7
    }
}
