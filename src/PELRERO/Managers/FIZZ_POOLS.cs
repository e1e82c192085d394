/*
 * POOL_1 equals POOL_START (0), so POOL_4 is 3 and POOL_MAX is 4.
 */
namespace PELRERO.Managers
{
    enum FIZZ_POOLS
    {
        POOL_START = 0,
        POOL_1 = POOL_START,
        POOL_2,
        POOL_3,
        POOL_4,

        POOL_MAX
    }
}
