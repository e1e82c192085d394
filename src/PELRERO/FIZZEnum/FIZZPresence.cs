/*
 * User presence states; Offline is 0 and so the default.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZPresence
    {
        PresenceOffline,
        PresenceOnline,
        PresenceAway,
        PresenceBusy
    }
}
