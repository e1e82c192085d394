using System;

/// <summary>
/// Same counter-based completion as FetchData, for batches of posts.
/// </summary>
public class PostData
{
    private static object _lock = new object();
    private int _serverRequestCount;
    private Action<bool> _postDataCompletion;

    protected void SetRequestCount(int serverRequestCount)
    {
        _serverRequestCount = serverRequestCount;
    }

    protected void SetPostDataCompletion(Action<bool> postDataCompletion)
    {
        _postDataCompletion = postDataCompletion;
    }

    protected void DecrementAndCheckForCompletion(int decrementCount = 1)
    {
        lock (_lock)
        {
            _serverRequestCount -= decrementCount;

            // The zero check is inside the lock, so the completion fires once, on the decrement
            // that reaches zero.
            if (_serverRequestCount == 0 && _postDataCompletion != null)
            {
                _postDataCompletion(true);
            }
        }
    }
}
