/*
 * Receives room history events and every kind of room action, with one callback per action class.
 * An implementer must provide all members, even those it ignores. Most callbacks take a single
 * action object; the history callbacks take only a room id, and the translation callback takes a
 * list.
 */
using PELRERO.Actions;
using System.Collections.Generic;

namespace PELRERO.Listener
{
    public interface FIZZRoomActionListener
    {
        /// <summary>
        /// Takes only the room id; the listener must look up the history itself.
        /// </summary>
        void OnRoomHistoryUpdate(string roomId);

        void OnRoomHistorySynced(string roomId);

        void OnCustomAction(FIZZCustomAction action);

        void OnChatMessageAction(FIZZChatMessageAction action);

        void OnKickUserAction(FIZZKickUserAction action);
        
        void OnAppKickedUserAction(FIZZAppKickedUserAction action);

        void OnJoinRoomAction(FIZZJoinRoomAction action);

        void OnJoinRoomRequestAction(FIZZJoinRequestAction action);

        void OnLeaveRoomAction(FIZZLeaveRoomAction action);

        void OnAppRemovedUserAction(FIZZAppRemovedUserAction action);

        /// <summary>
        /// These five callbacks share the FIZZRoomSettingsAction type and differ only by method.
        /// </summary>
        void OnUpdateRoomNameAction(FIZZRoomSettingsAction action);

        void OnUpdateRoomPasswordAction(FIZZRoomSettingsAction action);

        void OnUpdateRoomSettingsAction(FIZZRoomSettingsAction action);

        void OnUpdateRoomLimitAction(FIZZRoomSettingsAction action);

        void OnUpdateRoomAvatarAction(FIZZRoomSettingsAction action);

        void OnUpdateProfileAction(FIZZUpdateProfileAction action);

        void OnRoomInviteAction(FIZZRoomInviteAction action);

        void OnCancelRoomInviteAction(FIZZCancelRoomInviteAction action);
        
        /// <summary>
        /// This is the only callback here that takes a list, so several actions arrive at once.
        /// </summary>
        void OnTranslateChatMessageActions(List<FIZZChatMessageAction> actions);
        
        void OnAdminRejectedRequestAction(FIZZAdminRejectedRequestAction action);

        void OnUserCanceledRequestAction(FIZZUserCanceledRequestAction action);

        void OnUserRejectedInviteAction(FIZZUserRejectedInviteAction action);
    }
}
