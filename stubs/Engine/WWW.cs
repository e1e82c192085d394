// Stands in for UnityEngine.WWW and WWWForm: real HTTP through HttpClient, done before the first
// isDone/text read. UNITY_URL_MAP ("from=to;...", URL prefixes) points the hosts the code names at
// this machine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public partial class WWW : CustomYieldInstruction, IDisposable
	{
		/// <summary>
		/// Real WWW has no timeout. In this stub a request still running after ten seconds gives
		/// the error text "Request timeout".
		/// </summary>
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		/// <summary>URL prefix map; read from UNITY_URL_MAP, tests may set it.</summary>
		public static string UrlMap = Environment.GetEnvironmentVariable("UNITY_URL_MAP") ?? string.Empty;

		readonly byte[] postData;
		readonly Dictionary<string, string> requestHeaders;
		bool fetched;
		string error_;
		byte[] bytes_ = new byte[0];
		Dictionary<string, string> responseHeaders_ = new Dictionary<string, string>();

		public string url { get; private set; }

		public WWW(string url) : this(url, (byte[])null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			this.postData = postData;
			requestHeaders = headers ?? new Dictionary<string, string>();
		}

		public static string MapUrl(string url)
		{
			foreach (string pair in UrlMap.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] fromTo = pair.Split(new[] { '=' }, 2);
				if (fromTo.Length == 2 && url.StartsWith(fromTo[0], StringComparison.Ordinal))
					return fromTo[1] + url.Substring(fromTo[0].Length);
			}
			return url;
		}

		void Fetch()
		{
			if (fetched) return;
			fetched = true;
			try
			{
				var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, MapUrl(url));
				if (postData != null)
				{
					request.Content = new ByteArrayContent(postData);
					request.Content.Headers.TryAddWithoutValidation("Content-Type",
						requestHeaders.TryGetValue("Content-Type", out string type) ? type : "application/x-www-form-urlencoded");
				}
				foreach (var h in requestHeaders.Where(h => h.Key != "Content-Type"))
					request.Headers.TryAddWithoutValidation(h.Key, h.Value);
				HttpResponseMessage response = client.Send(request);
				bytes_ = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				foreach (var h in response.Headers.Concat(response.Content.Headers))
					responseHeaders_[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
				responseHeaders_["STATUS"] = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
				if (!response.IsSuccessStatusCode) error_ = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error_ = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
			}
		}

		public bool isDone { get { Fetch(); return true; } }
		public float progress { get { Fetch(); return 1f; } }
		public string error { get { Fetch(); return error_; } }
		public string text { get { Fetch(); return Encoding.UTF8.GetString(bytes_); } }
		public byte[] bytes { get { Fetch(); return bytes_; } }
		public Dictionary<string, string> responseHeaders { get { Fetch(); return responseHeaders_; } }
		/// <summary>
		/// Returns an empty texture named after the URL and never decodes the downloaded image.
		/// LoadImageIntoTexture below likewise leaves the given texture unchanged.
		/// </summary>
		public Texture2D texture { get { Fetch(); return new Texture2D { name = url }; } }
		public void LoadImageIntoTexture(Texture2D tex) { Fetch(); }
		public override bool keepWaiting { get { return !isDone; } }
		public void Dispose() { }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}

	public partial class WWWForm
	{
		readonly List<string> fields = new List<string>();
		public Dictionary<string, string> headers { get; } = new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
		public void AddField(string fieldName, string value) { fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value ?? string.Empty)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); } }
	}
}
