// Stand-in for the Unity engine (UnityEngine): WWW and WWWForm, real HTTP requests with System.Net.Http that do not block the loop, own code written from the game's calls.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Each WWW sends its request on a thread-pool task through one shared HttpClient, so the
	/// request starts as soon as the object is constructed. Results become visible only after the
	/// task sets its done flag. WaitAll and ResetState let the host wait for, or drop, the tasks
	/// recorded in the shared pending list.
	/// </summary>
	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		internal List<KeyValuePair<string, string>> fields { get { return m_fields; } }

		// The url-encoded body, as posted.
		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(Encoded()); }
		}

		internal string Encoded()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> f in m_fields)
			{
				if (sb.Length > 0) sb.Append('&');
				sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value));
			}
			return sb.ToString();
		}

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = "application/x-www-form-urlencoded";
				return h;
			}
		}
	}

	// Yielding a WWW in a coroutine resumes it once the request is done.
	public sealed class WWW
	{
		static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		static readonly List<Task> s_pending = new List<Task>();
		static readonly object s_lock = new object();

		readonly Task m_task;
		readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
		volatile bool m_done;
		string m_text = "";
		byte[] m_bytes = new byte[0];
		string m_error;

		public string url { get; private set; }

		public WWW(string url) : this(url, (WWWForm)null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			HttpContent content = null;
			if (form != null) content = new FormUrlEncodedContent(form.fields);
			m_task = Start(url, content);
		}

		public WWW(string url, byte[] postData)
		{
			this.url = url;
			HttpContent content = postData == null ? null : new ByteArrayContent(postData);
			m_task = Start(url, content);
		}

		Task Start(string url, HttpContent content)
		{
			Task t = Task.Run(async () =>
			{
				try
				{
					HttpResponseMessage resp;
					if (content == null) resp = await s_client.GetAsync(url, m_cancel.Token);
					else resp = await s_client.PostAsync(url, content, m_cancel.Token);
					using (resp)
					{
						byte[] body = await resp.Content.ReadAsByteArrayAsync();
						m_bytes = body;
						m_text = Encoding.UTF8.GetString(body);
						if (!resp.IsSuccessStatusCode) m_error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
					}
				}
				catch (OperationCanceledException)
				{
					m_error = "Request aborted";
				}
				catch (Exception e)
				{
					Exception inner = e;
					while (inner.InnerException != null) inner = inner.InnerException;
					m_error = inner.Message;
				}
				finally
				{
					m_done = true;
				}
			});
			lock (s_lock) s_pending.Add(t);
			return t;
		}

		public bool isDone { get { return m_done; } }

		public float progress { get { return m_done ? 1f : 0f; } }

		// null when the request went fine
		public string error { get { return m_done ? m_error : null; } }

		public string text { get { return m_done ? m_text : ""; } }

		public byte[] bytes { get { return m_done ? m_bytes : new byte[0]; } }

		internal static bool WaitAll(float timeoutSeconds)
		{
			Task[] tasks;
			lock (s_lock)
			{
				s_pending.RemoveAll(t => t.IsCompleted);
				tasks = s_pending.ToArray();
			}
			if (tasks.Length == 0) return true;
			try
			{
				return Task.WaitAll(tasks, TimeSpan.FromSeconds(timeoutSeconds));
			}
			catch (AggregateException)
			{
				return true;
			}
		}

		internal static void ResetState()
		{
			lock (s_lock) s_pending.RemoveAll(t => t.IsCompleted);
		}
	}
}
