/*
 * Declares a callback delegate that takes a parsed JSONClass response, plus enums for request
 * lifecycle state and GET or POST type.
 */
using FIZZJSON;

namespace PELRERO.Requests
{
    internal delegate void CallbackFunc(JSONClass responseDict);

	enum FIZZ_REQUEST_STATE
	{
		STATE_PENDING,
        STATE_ACTIVE,
		STATE_TIMEOUT,
        STATE_SUCCESS,
		STATE_FAILED
	}

	enum FIZZ_REQUEST_TYPE
	{
		TYPE_GET,
        TYPE_POST
	}
}
