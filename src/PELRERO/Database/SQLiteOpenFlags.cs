/*
 * Bit flags for opening a SQLite database, combined with bitwise OR.
 */
namespace PELRERO.Database
{
    [System.Flags]
    public enum SQLiteOpenFlags
    {
        ReadOnly = 1,
        ReadWrite = 2,
        Create = 4,
        NoMutex = 0x8000,
        FullMutex = 0x10000,
        SharedCache = 0x20000,
        PrivateCache = 0x40000,
        ProtectionComplete = 0x00100000,
        ProtectionCompleteUnlessOpen = 0x00200000,
        /// <summary>
        /// Equals ProtectionComplete | ProtectionCompleteUnlessOpen (0x100000 | 0x200000), so
        /// compare protection levels by value, not bit by bit.
        /// </summary>
        ProtectionCompleteUntilFirstUserAuthentication = 0x00300000,
        ProtectionNone = 0x00400000
    }
}
