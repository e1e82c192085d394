/*
 * Receives a request's raw response text through onResult.
 */
using PELRERO.Requests;
namespace PELRERO.Service
{
	interface FIZZHttpResponse
	{
		void onResult(string response);
	}
}
