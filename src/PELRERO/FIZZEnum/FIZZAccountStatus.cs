/*
 * Account status: loading, showing login or register, or loaded.
 */
namespace PELRERO.FIZZEnum
{
    enum FIZZAccountStatus
    {
        StatusLoading,
        StatusLogin,
        StatusRegister,
        StatusLoaded
    }
}
