/*
 * Room kinds valued 10, 11, 100 and 101, so the default 0 names none.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZRoomType
    {
        RoomTypeDefault = 10,
        FIZZRoomTypeGameRoom = 11,
        RoomTypeUserRoom = 100,
        RoomTypePrivateRoom = 101
    }
}
