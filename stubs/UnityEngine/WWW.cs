// Stand-in for the Unity engine's WWW and WWWForm: real HTTP through HttpClient, which honours the
// standard setting http_proxy.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> camps = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			camps.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}
	}

	/// <summary>
	/// A GET, or a form POST; a coroutine that yields it resumes when it is done.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		static int pendents;
		readonly Task peticio;

		public string text { get; private set; }
		public string error { get; private set; }

		public bool isDone
		{
			get { return peticio.IsCompleted; }
		}

		/// <summary>
		/// How many requests are still under way.
		/// </summary>
		public static int Pendents
		{
			get { return Volatile.Read(ref pendents); }
		}

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			Interlocked.Increment(ref pendents);
			peticio = Enviar(url, form);
		}

		async Task Enviar(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage resposta = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.camps));
				text = await resposta.Content.ReadAsStringAsync();
				if (!resposta.IsSuccessStatusCode)
				{
					error = (int)resposta.StatusCode + " " + resposta.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				text = string.Empty;
				error = e.Message;
			}
			finally
			{
				Interlocked.Decrement(ref pendents);
			}
		}
	}
}
