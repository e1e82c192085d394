/*
 * Counts down outstanding server requests and calls the stored completion with true once the count
 * reaches exactly zero; subclasses set the count and completion before starting requests, then
 * decrement from each callback.
 */
using System;

public class FetchData
{
    /// <summary>
    /// Static, so every instance of every subclass shares this one lock.
    /// </summary>
    private static object _lock = new object();
    private int _serverRequestCount;
    private Action<bool> _fetchDataCompletion;

    protected void SetRequestCount(int serverRequestCount)
    {
        _serverRequestCount = serverRequestCount;
    }

    protected void SetFetchDataCompletion(Action<bool> fetchDataCompletion)
    {
        _fetchDataCompletion = fetchDataCompletion;
    }

    protected void DecrementAndCheckForCompletion(int decrementCount = 1)
    {
        lock (_lock)
        {
            _serverRequestCount -= decrementCount;

            // The check runs inside the lock, so only the decrement that reaches zero sees it.
            if (_serverRequestCount == 0 && _fetchDataCompletion != null)
            {
                _fetchDataCompletion(true);
            }
        }
    }
}
