/*
 * Request kinds: TypeGet = 1 and TypePost = 2; the default 0 has no name.
 */
namespace PELRERO.FIZZEnum
{
	enum FIZZRequestType
	{
		TypeGet = 1,
		TypePost
	}
}
