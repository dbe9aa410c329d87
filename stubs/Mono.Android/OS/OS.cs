// Stand-in for Mono.Android's Android.OS: Bundle as an in-memory map, and the main thread's Looper and
// Handler as a message queue that the host runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new();
		public Bundle() { }
		public Bundle(Bundle b) { if (b != null) foreach (var kv in b.values) values[kv.Key] = kv.Value; }
		public bool ContainsKey(string key) => values.ContainsKey(key);
		public ICollection<string> KeySet() => values.Keys;
		public void Remove(string key) => values.Remove(key);
		public bool IsEmpty => values.Count == 0;
		public int Size() => values.Count;
		T Get<T>(string key, T def) => values.TryGetValue(key, out var v) && v is T t ? t : def;
		public void PutString(string key, string value) => values[key] = value;
		public string GetString(string key) => Get<string>(key, null);
		public string GetString(string key, string defaultValue) => Get(key, defaultValue);
		public void PutInt(string key, int value) => values[key] = value;
		public int GetInt(string key) => Get(key, 0);
		public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
		public void PutLong(string key, long value) => values[key] = value;
		public long GetLong(string key) => Get(key, 0L);
		public void PutBoolean(string key, bool value) => values[key] = value;
		public bool GetBoolean(string key) => Get(key, false);
		public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
		public void PutDouble(string key, double value) => values[key] = value;
		public double GetDouble(string key) => Get(key, 0d);
		public void PutBundle(string key, Bundle value) => values[key] = value;
		public Bundle GetBundle(string key) => Get<Bundle>(key, null);
		public void PutStringArray(string key, string[] value) => values[key] = value;
		public string[] GetStringArray(string key) => Get<string[]>(key, null);
		public Java.Lang.Object Get(string key) => values.TryGetValue(key, out var v) ? v switch { null => null, Java.Lang.Object o => o, string s => new Java.Lang.String(s), int i => new Java.Lang.Integer(i), bool b => new Java.Lang.Boolean(b), _ => null } : null;
	}

	/// <summary>The main thread's message queue. Looper.Loop() runs it on the thread that prepared it until Quit().</summary>
	public sealed class Looper : Java.Lang.Object
	{
		readonly List<(long due, long seq, Action action)> queue = new();
		long seq; bool quit;
		Thread thread;
		static readonly ThreadLocal<Looper> current = new();
		static Looper main;

		public static Looper MainLooper => main ??= new Looper { thread = null };
		public static Looper MyLooper() => current.Value ?? (MainLooper.thread == Thread.CurrentThread ? main : null);
		public static void Prepare() => current.Value = new Looper { thread = Thread.CurrentThread };
		public static void PrepareMainLooper() { MainLooper.thread = Thread.CurrentThread; current.Value = main; }
		public Thread Thread => thread;
		public bool IsCurrentThread => thread == System.Threading.Thread.CurrentThread;

		internal void Enqueue(Action action, long delayMillis)
		{
			lock (queue) { queue.Add((Environment.TickCount64 + Math.Max(0, delayMillis), seq++, action)); Monitor.PulseAll(queue); }
		}
		internal void Remove(Action action) { lock (queue) queue.RemoveAll(q => q.action.Equals(action)); }

		/// <summary>Runs the messages that are due now; returns how many ran.</summary>
		public int RunPending()
		{
			int n = 0;
			while (true)
			{
				Action next;
				lock (queue)
				{
					var now = Environment.TickCount64;
					var i = queue.FindIndex(q => q.due <= now);
					if (i < 0) return n;
					var min = queue.Where(q => q.due <= now).OrderBy(q => q.due).ThenBy(q => q.seq).First();
					queue.Remove(min); next = min.action;
				}
				next(); n++;
			}
		}

		public static void Loop()
		{
			var l = MyLooper() ?? throw new InvalidOperationException("No Looper; Looper.prepare() wasn't called on this thread.");
			while (true)
			{
				l.RunPending();
				lock (l.queue)
				{
					if (l.quit) { l.quit = false; return; }
					var wait = l.queue.Count == 0 ? Timeout.Infinite : (int)Math.Max(0, l.queue.Min(q => q.due) - Environment.TickCount64);
					if (wait != 0) Monitor.Wait(l.queue, wait);
				}
			}
		}
		public void Quit() { lock (queue) { quit = true; Monitor.PulseAll(queue); } }
	}

	public class Handler : Java.Lang.Object
	{
		internal static Handler Main => new Handler(Looper.MainLooper);
		public Handler() : this(Looper.MyLooper() ?? Looper.MainLooper) { }
		public Handler(Looper looper) { Looper = looper; }
		public Looper Looper { get; }
		public bool Post(Action action) { Looper.Enqueue(action, 0); return true; }
		public bool PostDelayed(Action action, long delayMillis) { Looper.Enqueue(action, delayMillis); return true; }
		public void RemoveCallbacks(Action action) => Looper.Remove(action);
	}

	public interface IBinder : IJavaObject { }
	public class Binder : Java.Lang.Object, IBinder { }

	public static class Build
	{
		public static class VERSION
		{
			public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
			public static string Release => "13";
		}
	}
	public enum BuildVersionCodes { Lollipop = 21, M = 23, N = 24, O = 26, P = 28, Q = 29, R = 30, S = 31, Tiramisu = 33 }
}
