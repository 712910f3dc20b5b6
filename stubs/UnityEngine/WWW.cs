// Stand-in for the Unity engine: WWW and WWWForm (a real HTTP request through HttpClient, which honours http_proxy).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly StringBuilder body = new StringBuilder();
		// One dictionary a form, so headers added to it reach the request.
		public Dictionary<string, string> headers { get; } = new Dictionary<string, string> { ["Content-Type"] = "application/x-www-form-urlencoded" };
		public void AddField(string fieldName, string value)
		{
			if (body.Length > 0) body.Append('&');
			body.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
		}
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
		public byte[] data => Encoding.UTF8.GetBytes(body.ToString());
	}

	// Sent at construction; a coroutine that yields it waits while keepWaiting is true.
	public class WWW : IDisposable
	{
		// One client a proxy: http_proxy is read when each request is made (HttpClient reads it only once).
		static readonly ConcurrentDictionary<string, HttpClient> clients = new ConcurrentDictionary<string, HttpClient>();
		readonly Task task;
		volatile bool done;
		byte[] body = new byte[0];
		string err;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null) request.Content = new ByteArrayContent(postData);
			if (headers != null)
				foreach (var h in headers)
					if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
						request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
			string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY") ?? "";
			task = Send(request, clients.GetOrAdd(proxy, p => new HttpClient(new HttpClientHandler { Proxy = p == "" ? null : new WebProxy(p) }) { Timeout = TimeSpan.FromSeconds(30) }));
		}

		async Task Send(HttpRequestMessage request, HttpClient client)
		{
			try
			{
				using HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false);
				body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				if (!response.IsSuccessStatusCode) err = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { err = e is TaskCanceledException ? "Request timeout" : e.Message; }
			finally { request.Dispose(); done = true; }
		}

		public string url { get; }
		public bool isDone => done;
		public bool keepWaiting => !done;
		public float progress => done ? 1f : 0f;
		public string error => done ? err : null;
		public byte[] bytes => done ? body : new byte[0];
		public string text => done ? Encoding.UTF8.GetString(body) : "";
		public void Dispose() { }
	}
}
