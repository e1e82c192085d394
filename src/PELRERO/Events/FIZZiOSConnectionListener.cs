/*
 * Bridges connection and server-status notifications from the native iOS layer into managed
 * events. RegisterCallbacks hands five static methods to native registration functions, and native
 * code then calls those methods directly. Each method raises the matching FIZZEvents event. The
 * two socket callbacks carry no data. The three server-status callbacks receive a JSON string,
 * which is parsed into a JSONClass and converted to a FIZZServerStatus before the event is raised.
 * No native notification reaches managed code until RegisterCallbacks has run.
 */
namespace PELRERO.Events
{
    using System.Runtime.InteropServices;
    using AOT;
    using FIZZJSON;
    using PELRERO.Utils;

    public class FIZZiOSConnectionListener
    {
        /// <summary>
        /// Signatures that native code uses to call back into managed code; the three server-status
        /// signatures take the status as a JSON string.
        /// </summary>
        private delegate void SocketConnectedDelegate();
        private delegate void SocketDisconnectedDelegate();
        private delegate void ServerActiveDelegate(string serverStatusJson);
        private delegate void ServerSuspendedDelegate(string serverStatusJson);
        private delegate void ServerSuspensionImminentDelegate(string serverStatusJson);

        private static SocketConnectedDelegate _socketConnectedDelegate;
        private static SocketDisconnectedDelegate _socketDisconnectedDelegate;
        private static ServerActiveDelegate _serverActiveDelegate;
        private static ServerSuspensionImminentDelegate _serverSuspensionImminentDelegate;
        private static ServerSuspendedDelegate _serverSuspendedDelegate;

        /// <summary>
        /// "__Internal" binds to functions linked statically into the app executable rather than to
        /// a separately loaded library.
        /// </summary>
        [DllImport("__Internal")]
        private static extern void _RegisterSocketConnectedCallback(SocketConnectedDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterSocketDisconnectedCallback(SocketDisconnectedDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterServerActiveCallback(ServerActiveDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterServerSuspensionImminentCallback(ServerSuspensionImminentDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterServerSuspendedCallback(ServerSuspendedDelegate callback);

        public FIZZiOSConnectionListener()
        {
        }

        /// <summary>
        /// Passes each static handler to its native registration function; each method group is
        /// converted to the matching private delegate type declared above.
        /// </summary>
        public void RegisterCallbacks()
        {
            _RegisterSocketConnectedCallback(SocketConnected);
            _RegisterSocketDisconnectedCallback(SocketDisconnected);
            _RegisterServerActiveCallback(ServerActive);
            _RegisterServerSuspensionImminentCallback(ServerSuspensionImminent);
            _RegisterServerSuspendedCallback(ServerSuspended);
        }

        /// <summary>
        /// Under ahead-of-time compilation, native code can invoke only static methods marked with
        /// this attribute, which is why the handlers are static rather than instance methods.
        /// </summary>
        [MonoPInvokeCallback(typeof(SocketConnectedDelegate))]
        protected static void SocketConnected()
        {
            // Socket events carry no payload, so the handler raises the event directly.
            FIZZEvents.OnSocketConnected.Invoke();
        }

        [MonoPInvokeCallback(typeof(SocketDisconnectedDelegate))]
        protected static void SocketDisconnected()
        {
            FIZZEvents.OnSocketDisconnected.Invoke();
        }

        [MonoPInvokeCallback(typeof(ServerActiveDelegate))]
        protected static void ServerActive(string serverStatusJson)
        {
            // Parses the native JSON payload into an object. The suspension-imminent and suspended
            // handlers repeat the same parse-then-Create steps, so a change to the status format
            // affects all three.
            JSONClass serverStatusJsonClass = FIZZJSONParser.MakeJSONClass(serverStatusJson);
            FIZZServerStatus serverStatus = FIZZServerStatusImpl.Create(serverStatusJsonClass);

            FIZZEvents.OnServerActive.Invoke(serverStatus);
        }

        [MonoPInvokeCallback(typeof(ServerSuspensionImminentDelegate))]
        protected static void ServerSuspensionImminent(string serverStatusJson)
        {
            JSONClass serverStatusJsonClass = FIZZJSONParser.MakeJSONClass(serverStatusJson);
            FIZZServerStatus serverStatus = FIZZServerStatusImpl.Create(serverStatusJsonClass);

            FIZZEvents.OnServerSuspensionImminent.Invoke(serverStatus);
        }

        [MonoPInvokeCallback(typeof(ServerSuspendedDelegate))]
        protected static void ServerSuspended(string serverStatusJson)
        {
            JSONClass serverStatusJsonClass = FIZZJSONParser.MakeJSONClass(serverStatusJson);
            FIZZServerStatus serverStatus = FIZZServerStatusImpl.Create(serverStatusJsonClass);

            FIZZEvents.OnServerSuspended.Invoke(serverStatus);
        }
    }
}
