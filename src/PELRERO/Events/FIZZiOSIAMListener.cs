/*
 * Forwards login and registration outcomes from the native iOS layer to managed FIZZEvents events.
 * RegisterCallbacks registers four static handlers with native code. The success handlers pass the
 * native token string through unchanged, and the cancel handlers carry no data.
 */
namespace PELRERO.Events
{
    using System.Runtime.InteropServices;
    using AOT;

    public class FIZZiOSIAMListener
    {
        private delegate void LoginSuccessDelegate(string updatedToken);
        private delegate void LoginCancelDelegate();
        private delegate void RegisterSuccessDelegate(string updatedToken);
        private delegate void RegisterCancelDelegate();

        private static LoginSuccessDelegate _loginSuccessDelegate;
        private static LoginCancelDelegate _loginCancelDelegate;
        private static RegisterSuccessDelegate _registerSuccessDelegate;
        private static RegisterCancelDelegate _registerCancelDelegate;

        [DllImport("__Internal")]
        private static extern void _RegisterLoginSuccessCallback(LoginSuccessDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterLoginCancelCallback(LoginCancelDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterRegisterSuccessCallback(RegisterSuccessDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterRegisterCancelCallback(RegisterCancelDelegate callback);

        public FIZZiOSIAMListener()
        {
        }

        /// <summary>
        /// No login or registration outcome is forwarded to managed code until this method has
        /// registered the handlers with native code.
        /// </summary>
        public void RegisterCallbacks()
        {
            _RegisterLoginSuccessCallback(LoginSuccess);
            _RegisterLoginCancelCallback(LoginCancel);
            _RegisterRegisterSuccessCallback(RegisterSuccess);
            _RegisterRegisterCancelCallback(RegisterCancel);
        }

        /// <summary>
        /// Static and marked with MonoPInvokeCallback so that native code can call it directly
        /// under ahead-of-time compilation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LoginSuccessDelegate))]
        protected static void LoginSuccess(string updatedToken)
        {
            // The token is forwarded as received, with no parsing or null check, so subscribers
            // see exactly what native code sent.
            FIZZEvents.OnLoginSuccess.Invoke(updatedToken);
        }

        [MonoPInvokeCallback(typeof(LoginCancelDelegate))]
        protected static void LoginCancel()
        {
            FIZZEvents.OnLoginCancel.Invoke();
        }

        [MonoPInvokeCallback(typeof(RegisterSuccessDelegate))]
        protected static void RegisterSuccess(string updatedToken)
        {
            // Works like LoginSuccess but raises the registration event; the token again passes
            // through unchanged.
            FIZZEvents.OnRegisterSuccess.Invoke(updatedToken);
        }

        [MonoPInvokeCallback(typeof(RegisterCancelDelegate))]
        protected static void RegisterCancel()
        {
            FIZZEvents.OnRegisterCancel.Invoke();
        }
    }
}
