/*
 * Server availability; Undefined is -1, so the default 0 is Active.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZServerState
    {
        ServerStateUndefined = -1,
        ServerStateActive = 0,
        ServerStateSuspensionImminent,
        ServerStateSuspended
    }
}
