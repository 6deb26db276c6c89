// Stand-in for UnityEngine.WWW: file:// is read at once, http:// goes through HttpClient on a
// background thread; isDone, text, bytes and error as Unity documents them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		volatile bool done;
		byte[] data = new byte[0];

		public string url { get; private set; }
		public string error { get; private set; }

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, byte[] postData) : this(url, postData, null)
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			if (url.StartsWith("file://", StringComparison.Ordinal))
			{
				try
				{
					data = File.ReadAllBytes(new Uri(url).LocalPath);
				}
				catch (Exception ex)
				{
					error = ex.Message;
				}
				done = true;
				return;
			}
			Task.Run(() => Send(postData, headers));
		}

		async Task Send(byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null)
					request.Content = new ByteArrayContent(postData);
				if (headers != null)
				{
					foreach (var pair in headers)
					{
						if (!request.Headers.TryAddWithoutValidation(pair.Key, pair.Value) && request.Content != null)
							request.Content.Headers.TryAddWithoutValidation(pair.Key, pair.Value);
					}
				}
				using (HttpResponseMessage response = await client.SendAsync(request))
				{
					data = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception ex)
			{
				error = ex.Message;
			}
			done = true;
		}

		public bool isDone { get { return done; } }
		/// <summary>
		/// progress is only 0 or 1 in this stub, whereas Unity's WWW reports the downloaded
		/// fraction between 0 and 1 while the request runs.
		/// </summary>
		public float progress { get { return done ? 1f : 0f; } }
		public byte[] bytes { get { return data; } }
		public string text { get { return Encoding.UTF8.GetString(data); } }

		public override bool keepWaiting { get { return !done; } }

		public void Dispose()
		{
		}
	}
}
