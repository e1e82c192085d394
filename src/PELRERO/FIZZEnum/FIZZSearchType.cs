/*
 * Search target: user (1) or room (2); 0 has no name.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZSearchType
    {
        SearchTypeUser = 1,
        SearchTypeRoom
    }
}
