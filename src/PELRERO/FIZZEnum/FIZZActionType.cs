namespace PELRERO.FIZZEnum
{
    /// <summary>
    /// Numbers are fixed and shared with the server; client actions sit below 100 and
    /// server-generated actions at 100 or above.
    /// </summary>
    public enum FIZZActionType
    {
        // Actions initiated by clients.

        ActionChatMessage = 1,
        ActionKickUser = 4,
        ActionLeaveRoom = 5,
        ActionRoomInvite = 6,
        ActionRoomSettings = 7,
        /// <summary>
        /// Declared before 10 but numbered 11; the explicit values set the numbers, not the order
        /// of the lines.
        /// </summary>
        ActionCustom = 11,   //Custom string, source could be anything like game, util, security
        ActionCancelRoomInvite = 10,

        // Actions initiated by servers.

        ActionJoinRoomServerGenerated = 100,
        ActionAppRemovedUserServerGenerated = 101,
        ActionUpdateProfileServerGenerated = 102,
        ActionAppKickedUserServerGenerated = 105,
        ActionUserCanceledRequestServerGenerated = 106,
        ActionUserRejectedInviteServerGenerated = 107,
        ActionAdminRejectedRequestServerGenerated = 108,
        ActionJoinRequestServerGenerated = 109
    }
}
