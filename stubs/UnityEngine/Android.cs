// Stand-in for Unity's Android bridge: the phone, its activity, toasts and the ad and store services behind it.
// hasVideo answers true (a video is always ready); canRate answers true, or false where the start's environment sets PHONE_CAN_RATE=false (a phone whose store can't be reached).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		internal readonly string className;
		internal string text;

		/// <summary>
		/// Unlike Unity, which makes a real Java object here, this stub only keeps the class name,
		/// plus the text of a java.lang.String.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			if (className == "java.lang.String" && args != null && args.Length > 0) text = Phone.Str(args[0]);
		}

		public void Call(string methodName, params object[] args) { Phone.Call(this, methodName, args, false); }
		/// <summary>
		/// A method this stub does not know, or a result that is not a T, gives default(T) instead
		/// of reaching Java.
		/// </summary>
		public T Call<T>(string methodName, params object[] args) { return Phone.As<T>(Phone.Call(this, methodName, args, true)); }
		public void CallStatic(string methodName, params object[] args) { Phone.CallStatic(className, methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Phone.As<T>(Phone.CallStatic(className, methodName, args)); }
		public T GetStatic<T>(string fieldName) { return Phone.As<T>(Phone.GetStatic(className, fieldName)); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class AndroidJavaProxy
	{
		public readonly AndroidJavaClass javaInterface;

		public AndroidJavaProxy(string javaInterface) { this.javaInterface = new AndroidJavaClass(javaInterface); }

		// Like Unity's: the C# method of that name is called; missing trailing arguments get their defaults.
		public virtual AndroidJavaObject Invoke(string methodName, object[] args)
		{
			args = args ?? new object[0];
			MethodInfo m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(x => x.Name == methodName && x.GetParameters().Length >= args.Length)
				.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			if (m == null) throw new Exception("No such proxy method: " + javaInterface.className + "." + methodName);
			ParameterInfo[] ps = m.GetParameters();
			object[] full = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				full[i] = i < args.Length ? args[i] : ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
			try { return m.Invoke(this, full) as AndroidJavaObject; }
			catch (TargetInvocationException e) { throw e.InnerException ?? e; }
		}
	}

	// The phone: one activity with an application context, toasts, and the ad, report and store calls.
	static class Phone
	{
		static readonly AndroidJavaObject activity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
		static readonly AndroidJavaObject context = new AndroidJavaObject("android.app.Application");
		static readonly HashSet<string> reports = new HashSet<string> { "startLevel", "finishLevel", "failLevel", "onEvent", "pay", "trackEvent" };
		static AndroidJavaProxy adCallBack;

		internal static object GetStatic(string cls, string field)
		{
			if (cls == "com.unity3d.player.UnityPlayer" && field == "currentActivity") return activity;
			if (cls == "android.widget.Toast") return field == "LENGTH_LONG" ? 1 : 0;
			return null;
		}

		internal static object CallStatic(string cls, string method, object[] args)
		{
			if (cls == "android.widget.Toast" && method == "makeText" && args.Length > 1)
				return new AndroidJavaObject("android.widget.Toast") { text = Str(args[1]) };
			return null;
		}

		internal static object Call(AndroidJavaObject target, string method, object[] args, bool query)
		{
			args = args ?? new object[0];
			if (target.className == "android.widget.Toast")
			{
				// A shown toast is printed to standard output rather than put on the screen.
				if (method == "show") Console.Out.WriteLine("[toast] " + target.text);
				return null;
			}
			if (target != activity) return null;
			switch (method)
			{
				case "getApplicationContext": return context;
				// The runnable runs at once on the calling thread, while Android's runOnUiThread
				// hands it to the UI thread when called from any other thread.
				case "runOnUiThread": (args.Length > 0 ? args[0] as AndroidJavaRunnable : null)?.Invoke(); return null;
				case "setAdCallBack": adCallBack = args.Length > 0 ? args[0] as AndroidJavaProxy : null; return null;
				case "hasVideo": return true;
				case "canRate": return Environment.GetEnvironmentVariable("PHONE_CAN_RATE") != "false";
			}
			if (query) return null;
			Console.Out.WriteLine((reports.Contains(method) ? "[report] " : "[ad] ") + string.Join(" ", new[] { method }.Concat(args.Select(Str))));
			if (method == "showVideo") adCallBack?.Invoke("onSuccess", new object[] { 5 });
			else if (method == "gotoMarket") adCallBack?.Invoke("onSuccess", new object[] { 11 });
			return null;
		}

		internal static T As<T>(object v)
		{
			if (v is T t) return t;
			return default(T);
		}

		internal static string Str(object o)
		{
			switch (o)
			{
				case null: return "null";
				case bool b: return b ? "true" : "false";
				case AndroidJavaObject j: return j.text ?? j.className;
				case AndroidJavaProxy p: return p.javaInterface.className;
				case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
				default: return o.ToString();
			}
		}
	}
}
