// Stands in for Unity's web requests (UnityEngine.WWWForm, UnityEngine.Networking.UnityWebRequest): a real form-urlencoded HTTP POST through HttpClient; yielding the request waits for its answer.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();

		public void AddField (string fieldName, string value) { fields.Add (new KeyValuePair<string, string> (fieldName, value)); }
	}
}

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public string text { get; internal set; }
	}

	public class UnityWebRequestAsyncOperation : CustomYieldInstruction
	{
		readonly Task task;

		internal UnityWebRequestAsyncOperation (Task task) { this.task = task; }

		public override bool keepWaiting { get { task.Wait (); return false; } }
	}

	public class UnityWebRequest : IDisposable
	{
		static readonly HttpClient client = new HttpClient ();

		readonly string url;
		readonly WWWForm form;

		UnityWebRequest (string url, WWWForm form)
		{
			this.url = url;
			this.form = form;
		}

		public string error { get; private set; }

		public DownloadHandler downloadHandler { get; } = new DownloadHandler ();

		public static UnityWebRequest Post (string uri, WWWForm formData) { return new UnityWebRequest (uri, formData); }

		public UnityWebRequestAsyncOperation Send () { return new UnityWebRequestAsyncOperation (Run ()); }

		async Task Run ()
		{
			try {
				using (HttpResponseMessage response = await client.PostAsync (url, new FormUrlEncodedContent (form.fields)).ConfigureAwait (false)) {
					downloadHandler.text = await response.Content.ReadAsStringAsync ().ConfigureAwait (false);
					if (!response.IsSuccessStatusCode)
						error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public void Dispose () { }
	}
}
