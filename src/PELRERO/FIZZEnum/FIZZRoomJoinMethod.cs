namespace PELRERO.FIZZEnum
{
    /// <summary>
    /// Values are fixed and match the server's join methods.
    /// </summary>
    public enum FIZZRoomJoinMethod
    {
        RoomJoinMethodAcceptedInvite = 0,    //User accepted room invitation
        RoomJoinMethodJoinedDirectly = 1,    //User joined the room directly
        RoomJoinMethodAdminAcceptedInvite = 2,    //Admin accepted room join request
        RoomJoinMethodAdminAddedDirectly = 3,    //Admin added the user directly
        RoomJoinMethodAdminJoinAfterRoomCreate = 4,      //Admin was added after room created
        RoomJoinMethodAddedByServer = 5     //Added by internal server process,
    }
}
