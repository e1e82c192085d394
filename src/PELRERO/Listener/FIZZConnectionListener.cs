/*
 * Callbacks for socket connect and disconnect and for server state changes; each of the three
 * state callbacks receives a FIZZServerStatus.
 */
namespace PELRERO.Listener
{
    public interface FIZZConnectionListener
    {
        void OnSocketConnected();
        void OnSocketDisconnected();

        void OnServerActive(FIZZServerStatus status);
        void OnServerSuspensionImminent(FIZZServerStatus status);
        void OnServerSuspended(FIZZServerStatus status);
    }
}
