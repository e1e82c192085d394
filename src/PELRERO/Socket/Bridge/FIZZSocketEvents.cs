/*
 * Holds static hooks for socket events, each taking the event's arguments as a List<object>.
 */
using System;
using System.Collections.Generic;

namespace PELRERO.Socket.Bridge
{
    internal sealed class FIZZSocketEvents
    {
        /// <summary>
        /// Each hook starts as an empty lambda, so invoking one before a handler is assigned does
        /// nothing instead of throwing a NullReferenceException.
        /// </summary>
        public static Action<List<object>> onErrorEvent = args => { };
        public static Action<List<object>> onConnectEvent = args => { };
        public static Action<List<object>> onDisconnectEvent = args => { };
        public static Action<List<object>> onAction = args => { };
        public static Action<List<object>> onJoinRoom = args => { };
        public static Action<List<object>> onRoomDeleted = args => { };
        public static Action<List<object>> onUpdateProfile = args => { };
        public static Action<List<object>> onJoinRoomRequest = args => { };
        public static Action<List<object>> onFetchUserProfiles = args => { };
        public static Action<List<object>> onRelationshipChange = args => { };
        public static Action<List<object>> onUpdateUserRoomRequest = args => { };
    }
}
