// Stand-in for Mono.Android's Android.OS: Bundle as an in-memory map, the main thread's Looper and Handler
// (a message queue the host runs), window tokens and the build version.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
	/// <summary>The key-value store of Bundle (and PersistableBundle).</summary>
	public abstract class BaseBundle : Java.Lang.Object
	{
		public abstract Java.Lang.Object Get(string key);
		public abstract bool ContainsKey(string key);
	}

	public class Bundle : BaseBundle
	{
		readonly Dictionary<string, object> values = new();
		public Bundle() { }
		public bool IsEmpty => values.Count == 0;
		public int Size() => values.Count;
		public void PutString(string key, string value) => values[key] = value;
		public void PutInt(string key, int value) => values[key] = value;
		public void PutBoolean(string key, bool value) => values[key] = value;
		public void PutLong(string key, long value) => values[key] = value;
		public void PutParcelable(string key, IParcelable value) => values[key] = value;
		public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;
		public int GetInt(string key) => GetInt(key, 0);
		public int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public bool GetBoolean(string key) => values.TryGetValue(key, out var v) && v is true;
		public long GetLong(string key) => values.TryGetValue(key, out var v) && v is long l ? l : 0;
		public override Java.Lang.Object Get(string key) => values.TryGetValue(key, out var v) ? v switch { Java.Lang.Object o => o, string str => new Java.Lang.String(str), int i => new Java.Lang.Integer(i), _ => null } : null;
		public override bool ContainsKey(string key) => values.ContainsKey(key);
		public void Remove(string key) => values.Remove(key);
		public void Clear() => values.Clear();
		public ICollection<string> KeySet() => values.Keys;
		public override string ToString() => "Bundle[{" + string.Join(", ", values.Select(kv => kv.Key + "=" + kv.Value)) + "}]";
	}

	public interface IParcelable : IJavaObject { }

	public class PersistableBundle : Java.Lang.Object { }

	public static class Process
	{
		public static int MyPid() => System.Environment.ProcessId;
		public static int MyUid() => 10000;
		/// <summary>Killing this process ends the host program, as it ends the app on a device.</summary>
		public static void KillProcess(int pid) { if (pid == MyPid()) System.Environment.Exit(0); }
	}

	/// <summary>Trace sections of the calling thread, kept as a stack.</summary>
	public static class Trace
	{
		[ThreadStatic] static Stack<string> sections;
		public static void BeginSection(string sectionName) => (sections ??= new Stack<string>()).Push(sectionName);
		public static void EndSection() { if (sections?.Count > 0) sections.Pop(); }
		public static bool IsEnabled => false;
	}

	/// <summary>The file system holding a path: the host's drive.</summary>
	public class StatFs : Java.Lang.Object
	{
		readonly System.IO.DriveInfo drive;
		public StatFs(string path) { drive = new System.IO.DriveInfo(System.IO.Path.GetPathRoot(System.IO.Path.GetFullPath(path))); }
		public long AvailableBytes => drive.AvailableFreeSpace;
		public long TotalBytes => drive.TotalSize;
		public long FreeBytes => drive.TotalFreeSpace;
	}

	/// <summary>The device's storage: this host has no external storage.</summary>
	public static class Environment
	{
		public const string MediaRemoved = "removed";
		public static string ExternalStorageState => MediaRemoved;
		public static bool IsExternalStorageEmulated => false;
		public static bool IsExternalStorageRemovable => false;
		public static string DirectoryDownloads => "Download";
		/// <summary>A public folder of the shared storage: under the host's temporary folder.</summary>
		public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "android-host", "storage", type));
	}

	public static class SystemClock
	{
		/// <summary>Milliseconds since boot: here since the host's clock started.</summary>
		public static long ElapsedRealtime() => System.Environment.TickCount64;
		public static long UptimeMillis() => System.Environment.TickCount64;
	}

	/// <summary>A thread's message queue. Loop() runs it on the thread that prepared it until Quit().</summary>
	public sealed class Looper : Java.Lang.Object
	{
		readonly List<(long due, long seq, Action action)> queue = new();
		long seq; bool quit;
		Thread thread;
		public static Looper MainLooper { get; } = new Looper();
		/// <summary>Makes the calling thread the main (UI) thread: its synchronization context posts to this looper, as on Android's UI thread.</summary>
		public static void PrepareMainLooper()
		{
			MainLooper.thread = Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext(Android.App.Application.SynchronizationContext);
		}
		public static Looper MyLooper() => MainLooper.thread == Thread.CurrentThread ? MainLooper : null;
		public Thread Thread => thread;

		internal void Remove(Action action) { lock (queue) queue.RemoveAll(q => q.action == action); }
		internal void Enqueue(Action action, long delayMillis)
		{
			lock (queue) { queue.Add((System.Environment.TickCount64 + Math.Max(0, delayMillis), seq++, action)); Monitor.PulseAll(queue); }
		}

		/// <summary>Runs messages in due order, waiting for the next one, until Quit() is called.</summary>
		public static void Loop()
		{
			var l = MyLooper() ?? throw new InvalidOperationException("No Looper; Looper.prepare() wasn't called on this thread.");
			while (true)
			{
				Action next = null;
				lock (l.queue)
				{
					if (l.quit) { l.quit = false; return; }
					var now = System.Environment.TickCount64;
					var first = l.queue.OrderBy(q => q.due).ThenBy(q => q.seq).FirstOrDefault();
					if (first.action != null && first.due <= now) { l.queue.Remove(first); next = first.action; }
					else Monitor.Wait(l.queue, first.action == null ? Timeout.Infinite : (int)(first.due - now));
				}
				try { next?.Invoke(); }
				catch (Exception e) when (Android.Runtime.AndroidEnvironment.RaiseUnhandled(e)) { }
			}
		}
		public void Quit() { lock (queue) { quit = true; Monitor.PulseAll(queue); } }
	}

	public class Handler : Java.Lang.Object
	{
		public Handler(Looper looper) { Looper = looper; }
		public Looper Looper { get; }
		public bool Post(Action action) { Looper.Enqueue(action, 0); return true; }
		public bool PostDelayed(Action action, long delayMillis) { Looper.Enqueue(action, delayMillis); return true; }
		/// <summary>Drops the queued runs of that action.</summary>
		public void RemoveCallbacks(Action action) => Looper.Remove(action);
	}

	/// <summary>The synchronization context of a looper's thread: Post queues the callback, Send runs it there and waits.</summary>
	internal sealed class LooperSynchronizationContext : SynchronizationContext
	{
		readonly Looper looper;
		public LooperSynchronizationContext(Looper looper) { this.looper = looper; }
		public override void Post(SendOrPostCallback d, object state) => looper.Enqueue(() => d(state), 0);
		public override void Send(SendOrPostCallback d, object state)
		{
			if (looper.Thread == Thread.CurrentThread) { d(state); return; }
			using var done = new ManualResetEventSlim();
			looper.Enqueue(() => { try { d(state); } finally { done.Set(); } }, 0);
			done.Wait();
		}
		public override SynchronizationContext CreateCopy() => this;
	}

	public interface IBinder : IJavaObject { }
	public class Binder : Java.Lang.Object, IBinder { }

	public static class Build
	{
		public static class VERSION { public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu; }
	}
	public enum BuildVersionCodes { Lollipop = 21, M = 23, N = 24, O = 26, P = 28, Q = 29, R = 30, S = 31, Tiramisu = 33 }
}

namespace Android.OS
{
	/// <summary>Cancels a running operation (a content query).</summary>
	public sealed class CancellationSignal : Java.Lang.Object
	{
		public bool IsCanceled { get; private set; }
		public void Cancel() => IsCanceled = true;
	}
}
