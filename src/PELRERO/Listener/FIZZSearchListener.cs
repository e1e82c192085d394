using PELRERO.Requests;

namespace PELRERO.Listener
{
    /// <summary>
    /// Search result callbacks for users and rooms; each passes the FIZZSearchRequest alongside its
    /// result.
    /// </summary>
    public interface FIZZSearchListener
    {
        void OnSearchUserResult(FIZZUserSearchResult searchResult, FIZZSearchRequest searchRequest);

        void OnSearchRoomResult(FIZZRoomSearchResult searchResult, FIZZSearchRequest searchRequest);
    }
}
