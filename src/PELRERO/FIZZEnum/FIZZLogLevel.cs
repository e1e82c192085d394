/*
 * Log levels valued from Debug (0) to Assert (3), in declaration order.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZLogLevel
    {
       LogLevelDebug,
       LogLevelWarning,
       LogLevelError,
       LogLevelAssert
    };
}
