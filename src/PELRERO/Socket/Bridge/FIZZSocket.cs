/*
 * Forwards socket calls to a FIZZSocketAndroid, which relays them to FIZZBridge. The constructor
 * creates that object and registers its event callback, so a FIZZSocket must have been constructed
 * before any of these calls is made.
 */
using System;
using UnityEngine;
using PELRERO.Bridge;

namespace PELRERO.Socket.Bridge
{
    internal class FIZZSocket
    {
        /// <summary>
        /// This field is static, so constructing another FIZZSocket replaces the instance used by
        /// every existing FIZZSocket.
        /// </summary>
        private static FIZZSocketAndroid m_nativeInstance;

        public FIZZSocket(int internalFizzId)
        {
            m_nativeInstance = new FIZZSocketAndroid(internalFizzId);
            m_nativeInstance.RegisterNativeCallbacks();
        }

        // ################  SOCKET IO FUNCTIONS ############

        public void InitializeSocket(string tokken, string serverUrl, string apiVersion)
        {
            m_nativeInstance.InitializeSocket(tokken, serverUrl, apiVersion);
        }

        public void EmitBinaryDataWithAck(string eventName, string eventData, Action<string, bool> ackCallback)
        {
            m_nativeInstance.EmitBinaryDataWithAck(eventName, eventData, ackCallback);
        }

        public void FetchAppMetaWithAck(string tokken, Action<string, bool> ackCallback)
        {
            m_nativeInstance.FetchAppMetaWithAck(tokken, ackCallback);
        }

        public void DisconnectToSocket()
        {
            m_nativeInstance.DisconnectToSocket();
        }
    }
}
