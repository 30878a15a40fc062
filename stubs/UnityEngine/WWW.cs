// Stand-in for the Unity engine: WWW and WWWForm.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();

		volatile bool done;
		string err;
		byte[] data = new byte[0];
		Texture2D tex;

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			Task.Run(delegate { Fetch(url, form); });
		}

		// GAME_SERVERS, when set to an address such as http://localhost:8090, takes every request there, with the URL's own path and query.
		void Fetch(string url, WWWForm form)
		{
			try
			{
				string servers = Environment.GetEnvironmentVariable("GAME_SERVERS");
				if (!string.IsNullOrEmpty(servers))
				{
					url = servers.TrimEnd('/') + new Uri(url).PathAndQuery;
				}
				HttpResponseMessage response = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
				data = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode)
				{
					err = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				err = e.GetBaseException().Message;
			}
			done = true;
		}

		public bool isDone
		{
			get { return done; }
		}

		public string error
		{
			get { return done ? err : null; }
		}

		public string text
		{
			get { return done ? System.Text.Encoding.UTF8.GetString(data) : ""; }
		}

		public Texture2D texture
		{
			get
			{
				if (tex == null)
				{
					tex = new Texture2D(2, 2);
				}
				return tex;
			}
		}

		public void Dispose()
		{
		}
	}
}
