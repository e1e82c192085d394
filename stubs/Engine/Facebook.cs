// Stands in for the Facebook SDK for Unity (namespace Facebook.Unity): the SDK start, the sign-in
// state and Graph API requests. Nobody is ever signed in: IsLoggedIn stays false and every Graph
// request is answered with an error.
using System.Collections.Generic;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET, POST, DELETE }

	public interface IResult
	{
		string Error { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface IGraphResult : IResult { }

	public static partial class FB
	{
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return false; } }

		public static void Init()
		{
			IsInitialized = true;
		}

		// Nobody is signed in, so there is no session to end.
		public static void LogOut() { }

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null)
		{
			if (callback != null) callback(new GraphResult("Not signed in to Facebook: " + query));
		}

		class GraphResult : IGraphResult
		{
			public GraphResult(string error) { Error = error; }
			public string Error { get; private set; }
			public IDictionary<string, object> ResultDictionary { get { return new Dictionary<string, object>(); } }
		}
	}
}
