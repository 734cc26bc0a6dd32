// Stand-in for WWW/WWWForm (real HTTP requests) and AndroidJavaClass/AndroidJavaObject, which call the
// Java-side stand-in (stubs/Android) by class name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public partial class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
	}

	public partial class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		public string url { get; }
		public string text { get; private set; } = "";
		public byte[] bytes { get; private set; } = new byte[0];
		public string error { get; private set; }
		// The frame that waits on the request lasts until it is answered, so scripted input sees the reply.
		public override bool keepWaiting => !task.Wait(client.Timeout);

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			task = Fetch(form == null ? client.GetAsync(url) : client.PostAsync(url, new FormUrlEncodedContent(form.fields)));
		}

		async Task Fetch(Task<HttpResponseMessage> request)
		{
			try
			{
				HttpResponseMessage r = await request.ConfigureAwait(false);
				bytes = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				text = System.Text.Encoding.UTF8.GetString(bytes);
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e) { error = e.InnerException?.Message ?? e.Message; }
		}
		/// <summary>
		/// Dispose does nothing in this stub, unlike Unity, which aborts a request that is still
		/// running and frees it.
		/// </summary>
		public void Dispose() { }
	}

	public partial class AndroidJavaObject : IDisposable
	{
		internal readonly object target;
		internal readonly Type type;
		internal AndroidJavaObject(Type type, object target) { this.type = type; this.target = target; }

		static Type Find(string className)
		{
			try { Assembly.Load("Android"); } catch (IOException) { }
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
				?? throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		protected object Invoke(object on, string method, object[] args)
		{
			// A method is picked only by name, parameter count and whether it is static, taking
			// the first match among overloads, unlike Unity, which builds a JNI signature from the
			// argument types.
			MethodInfo m = type.GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length && x.IsStatic == (on == null))
				?? throw new Exception("java.lang.NoSuchMethodError: " + method);
			return m.Invoke(on, args);
		}

		static T Wrap<T>(object r)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return r == null ? default : (T)(object)new AndroidJavaObject(r.GetType(), r);
			return r == null ? default : (T)Convert.ChangeType(r, typeof(T));
		}

		public T Call<T>(string method, params object[] args) => Wrap<T>(Invoke(target, method, args));
		public void Call(string method, params object[] args) => Invoke(target, method, args);
		public T CallStatic<T>(string method, params object[] args) => Wrap<T>(Invoke(null, method, args));
		public void CallStatic(string method, params object[] args) => Invoke(null, method, args);
		public void Dispose() { }

		internal static Type Lookup(string className) => Find(className);
	}

	public partial class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(Lookup(className), null) { }
	}
}
