/*
 * Wraps FIZZBridge socket calls for one internal id, which is passed on to FIZZObject. Outgoing
 * calls go straight to the bridge. Events from the bridge arrive in onSocketEventCallback and are
 * handed to the SocketManager of the manager returned by GetFizzManager.
 */
using System;
using PELRERO.Models;
using UnityEngine;
using PELRERO.Socket.Bridge;
using PELRERO.Bridge;
using PELRERO.Utils;

namespace PELRERO.Socket.Bridge
{
    internal class FIZZSocketAndroid : FIZZObject
    {
        public FIZZSocketAndroid(int internalFizzId) : base(internalFizzId) {
        }

        /// <summary>
        /// Must run before any socket event can be delivered here; FIZZSocket calls it right after
        /// construction.
        /// </summary>
        public void RegisterNativeCallbacks()
        {
            FIZZBridge.RegisterSocketEventCallback(onSocketEventCallback);
        }

        public void InitializeSocket(String token, String serverUrl, String apiVersion)
        {
            FIZZBridge.InitializeSocket(token,serverUrl,apiVersion);
        }

        public void EmitBinaryDataWithAck(string eventName, string eventData, Action<string, bool> ackCallback)
        {
            FIZZBridge.EmitBinaryDataWithAck(eventName, eventData, ackCallback);
        }

        public void FetchAppMetaWithAck(string token, Action<string, bool> ackCallback)
        {
            FIZZBridge.FetchAppMetaWithAck(token, ackCallback);
        }

        public void DisconnectToSocket()
        {
            FIZZBridge.DisconnectSocket();
        }

        /// <summary>
        /// Adds no filtering: the event name, the data and isNullResponse go to the socket manager
        /// unchanged.
        /// </summary>
        public void onSocketEventCallback(string eventName, string eventData, bool isNullResponse)
        {
            GetFizzManager().SocketManager.HandleSocketEventCallback(eventName, eventData, isNullResponse);
        }
    }
}
