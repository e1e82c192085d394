/*
 * Compile-time constants used inside this assembly: SDK and API version labels, the server address
 * and route paths, key names for credentials and identifiers, timer values, a UI z-order and a
 * default history page size.
 */
namespace PELRERO.Constants
{
	internal static class FIZZConstants
	{
		#region ServerConstants
		public const string SDK_Version = "v0.2.1 b3";
		public const string SERVER_STRING = "http://chat-qa.example";
		public const string SERVER_SDK_VERSION = "0.0.1b1";
		public const string PELRERO_VERSION = "v0.2.1 b3";
		public const string API_VERSION = "v0.5";
		public const string APP_ID = "YOUR_APP_ID";
		public const string APP_SECRET = "YOUR_APP_SECRET";
		/// <summary>
		/// Each route path starts with a slash and holds no host part.
		/// </summary>
		public const string AUTH_APP_URL = "/app_auth";
		public const string AUTH_USER_URL = "/user_auth";
		public const string CREATE_ANONYMOUS_USER_URL = "/create_anonymous_user";
		public const string SERVICE_AVAILABLE_URL = "/service_state";
		public const string LINK_ACCOUNT_URL = "/link_account";
        public const string REGISTRATION_URL = "/register_form";
        public const string LOGIN_URL = "/login_form";
		public const string TRANSLATE_URL = "/translate_array";

		public const string FIZZ_GAME_ID = "fizz_gameId";
		public const string FIZZ_APP_SECRET_KEY = "fizz_appSecretKey";
		public const string FIZZ_USER_TOKEN_KEY = "fizz_userToken";
		public const string FIZZ_INTERNAL_ID_KEY = "fizz_internalFizzId";

		public const string EMPTY_STRING = "";
        #endregion ServerConstants

        /// <summary>
        /// These are const, so their values are copied into each place that uses them at compile
        /// time, and changing one takes effect only after that code is rebuilt.
        /// </summary>
        public const int FIZZ_TIMER_START_DELAY = 1000;
		public const int FIZZ_TIMER_TICK_RATE = 500;
		public const int FIZZ_ACK_TIMEOUT_TIME = 10000;

		public const int BLUR_PANEL_ZORDER = 500;
		public const int ACTION_HISTORY_DEFAULT_PAGE_SIZE = 20;

	}
}
