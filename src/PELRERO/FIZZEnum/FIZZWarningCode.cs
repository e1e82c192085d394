/*
 * Warning codes from 100: deprecated API, suspension imminent, suspended.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZWarningCode
    {
        FIZZWarningCodeDeprecatedApiVersion = 100,
        FIZZWarningCodeSuspensionImmitent,
        FIZZWarningCodeSuspended
    }
}
