/*
 * Callbacks for login and registration; each success callback passes an updated token.
 */
namespace PELRERO.Listener
{
    public interface FIZZIAMListener
    {
        void OnLoginSuccess(string updatedToken);

        void OnLoginCancel();

        void OnRegisterSuccess(string updatedToken);

        void OnRegisterCancel();
    }
}
