/*
 * Bridges room notifications from native iOS code into managed code. RegisterCallbacks hands the
 * native side a callback for each of eight room events. Each callback later receives a JSON
 * string, parses it with FIZZJSONParser, builds an SDK object through the matching Impl factory
 * and forwards it to FIZZEventManager. Nothing arrives until RegisterCallbacks has run. The
 * callbacks are static because native code calls them through reverse P/Invoke under ahead-of-time
 * compilation.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using FIZZJSON;
using PELRERO.Managers;
using PELRERO.Utils;
using AOT;

namespace PELRERO.Events
{
    public class FIZZiOSRoomListener
    {
		private  static RoomJoinedDelegate roomJoinedDel;
		private  static RoomCreatedDelegate roomCreatedDel;
		private  static MemberListAvailableDelegate memberListAvailableDel;
		private  static RoomActiveDelegate roomActiveDel;
		private  static RoomInviteReceivedDelegate roomInviteReceivedDel;
		private  static RoomDeletedDelegate roomDeletedDel;
		private  static PendingJoinRoomRequestsDelegate pendingJoinRoomRequestsDel;
		private  static JoinRequestUpdatedDelegate joinRequestUpdatedDel;

        #region DLLImport

        /// <summary>
        /// __Internal binds these imports to native functions statically linked into the app binary
        /// rather than to a separate library, as iOS builds require.
        /// </summary>
        [DllImport("__Internal")]
        private static extern void _RegisterRoomJoinedCallback(RoomJoinedDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterRoomCreatedCallback(RoomCreatedDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterMemberListAvailableCallback(MemberListAvailableDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterRoomActiveCallback(RoomActiveDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterRoomInviteRecievedCallback(RoomInviteReceivedDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterRoomDeletedCallback(RoomDeletedDelegate callback);

		[DllImport("__Internal")]
		private static extern void _RegisterPendingJoinRoomRequestsUpdatedCallback(PendingJoinRoomRequestsDelegate callback);
		
		[DllImport("__Internal")]
		private static extern void _RegisterJoinRequestUpdatedCallback(JoinRequestUpdatedDelegate callback);

        #endregion

        /// <summary>
        /// Each call converts a static method to its delegate type and passes it to native code,
        /// which receives it as a function pointer it can call later.
        /// </summary>
        public void RegisterCallbacks()
		{
			_RegisterRoomJoinedCallback(RoomJoined);
			_RegisterRoomCreatedCallback(RoomCreated);
			_RegisterMemberListAvailableCallback(MemberListAvailable);
			_RegisterRoomActiveCallback(RoomActive);
			_RegisterRoomInviteRecievedCallback(RoomInviteReceived);
			_RegisterRoomDeletedCallback(RoomDeleted);
			_RegisterPendingJoinRoomRequestsUpdatedCallback(PendingJoinRoomRequests);
			_RegisterJoinRequestUpdatedCallback(JoinRequestUpdated);
		}

		/// <summary>
		/// Each delegate type fixes the native signature: one string argument, marshalled from a
		/// native string, and no return value.
		/// </summary>
		private delegate void RoomJoinedDelegate(string room);

		/// <summary>
		/// MonoPInvokeCallback lets the ahead-of-time compiler generate the entry point that native
		/// code calls; without it the callback fails at run time on iOS.
		/// </summary>
		[MonoPInvokeCallback(typeof(RoomJoinedDelegate))]
		protected static void RoomJoined(string room)
		{
			// The JSON text becomes a JSONClass, FIZZRoomImpl.Create turns it into a FIZZRoom, and
			// only then is the event raised, so handlers see a parsed room rather than raw text;
			// the other room callbacks repeat these three steps and differ only in the manager
			// event they raise.
			JSONClass r = FIZZJSONParser.MakeJSONClass(room);
			FIZZRoom fizzRoom = FIZZRoomImpl.Create(r);

			FIZZEventManager.OnRoomJoined(fizzRoom);
		}

		private delegate void RoomCreatedDelegate(string room);

		[MonoPInvokeCallback(typeof(RoomCreatedDelegate))]
		protected static void RoomCreated(string room)
		{
			JSONClass r = FIZZJSONParser.MakeJSONClass(room);
			FIZZRoom fizzRoom = FIZZRoomImpl.Create(r);
			
			FIZZEventManager.OnRoomCreated(fizzRoom);
		}

		private delegate void MemberListAvailableDelegate(string room);
		
		[MonoPInvokeCallback(typeof(MemberListAvailableDelegate))]
		protected static void MemberListAvailable(string room)
		{
			JSONClass r = FIZZJSONParser.MakeJSONClass(room);
			FIZZRoom fizzRoom = FIZZRoomImpl.Create(r);
			
			FIZZEventManager.OnMemberListAvailable(fizzRoom);
		}

		private delegate void RoomActiveDelegate(string room);
		
		[MonoPInvokeCallback(typeof(RoomActiveDelegate))]
		protected static void RoomActive(string room)
		{
			JSONClass r = FIZZJSONParser.MakeJSONClass(room);
			FIZZRoom fizzRoom = FIZZRoomImpl.Create(r);
			
			FIZZEventManager.OnRoomActive(fizzRoom);
		}

		private delegate void RoomInviteReceivedDelegate(string room);
		
		[MonoPInvokeCallback(typeof(RoomInviteReceivedDelegate))]
		protected static void RoomInviteReceived(string room)
		{
			JSONClass r = FIZZJSONParser.MakeJSONClass(room);
			FIZZRoom fizzRoom = FIZZRoomImpl.Create(r);
			
			FIZZEventManager.OnRoomInviteReceived(fizzRoom);
		}

		private delegate void RoomDeletedDelegate(string room);
		
		[MonoPInvokeCallback(typeof(RoomDeletedDelegate))]
		protected static void RoomDeleted(string room)
		{
			JSONClass r = FIZZJSONParser.MakeJSONClass(room);
			FIZZRoom fizzRoom = FIZZRoomImpl.Create(r);
			
			FIZZEventManager.OnRoomDeleted(fizzRoom);
		}

		private delegate void PendingJoinRoomRequestsDelegate(string arrRoomJoinRequest);
		
		[MonoPInvokeCallback(typeof(PendingJoinRoomRequestsDelegate))]
		protected static void PendingJoinRoomRequests(string arrPendingJoinRoomRequestInfo)
		{			
			// The list is created before parsing so the event always receives a list, empty when
			// parsing yields null or an array with no entries.
			List<FIZZPendingJoinRoomRequestInfo> pendingJoinRoomRequests = new List<FIZZPendingJoinRoomRequestInfo> ();

			JSONArray arrPendingJoinRoomRequstInfoJson = FIZZJSONParser.MakeJSONArray(arrPendingJoinRoomRequestInfo);

			// For example, the text [] gives Count 0, skips the loop and forwards an empty list;
			// an array of two objects yields two request-info entries in array order.
			if(arrPendingJoinRoomRequstInfoJson != null && arrPendingJoinRoomRequstInfoJson.Count != 0)
			{
				// foreach casts each element to JSONClass, so every entry is expected to be a JSON
				// object.
				foreach (JSONClass obj in arrPendingJoinRoomRequstInfoJson) 
				{
					var prjrInfo = FIZZPendingJoinRoomRequestInfoImpl.Create(obj);
					pendingJoinRoomRequests.Add(prjrInfo);
				}
			}

			FIZZEventManager.OnPendingJoinRoomRequestsUpdated( pendingJoinRoomRequests );
		}

		private delegate void JoinRequestUpdatedDelegate(string room);
		
		[MonoPInvokeCallback(typeof(JoinRequestUpdatedDelegate))]
		protected static void JoinRequestUpdated(string room)
		{
			JSONClass r = FIZZJSONParser.MakeJSONClass(room);
			FIZZRoom fizzRoom = FIZZRoomImpl.Create(r);

			FIZZEventManager.OnJoinRequestUpdated(fizzRoom);
		}
    }
}
