/*
 * Room lifecycle callbacks. The first seven each receive the affected FIZZRoom, while pending join
 * requests arrive as a list of FIZZPendingJoinRoomRequestInfo.
 */
using System.Collections.Generic;

namespace PELRERO.Listener
{
    public interface FIZZRoomListener
    {
        void OnRoomJoined(FIZZRoom room);

        void OnRoomCreated(FIZZRoom room);

        void OnMemberListAvailable(FIZZRoom room);

        void OnRoomActive(FIZZRoom room);

        void OnRoomInviteReceived(FIZZRoom room);

        void OnRoomDeleted(FIZZRoom room);

        void OnJoinRequestUpdated(FIZZRoom room);

        void OnPendingJoinRoomRequestsUpdated(List<FIZZPendingJoinRoomRequestInfo> requests);
    }
}
