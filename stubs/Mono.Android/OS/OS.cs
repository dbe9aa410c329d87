// Stand-in for Mono.Android's Android.OS: Bundle as an in-memory map, the main thread's Looper and Handler
// (a message queue the host runs), window tokens and the build version.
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
		public bool IsEmpty => values.Count == 0;
		public void PutString(string key, string value) => values[key] = value;
	}

	public class PersistableBundle : Java.Lang.Object { }

	/// <summary>A thread's message queue. Loop() runs it on the thread that prepared it until Quit().</summary>
	public sealed class Looper : Java.Lang.Object
	{
		readonly List<(long due, long seq, Action action)> queue = new();
		long seq; bool quit;
		Thread thread;
		public static Looper MainLooper { get; } = new Looper();
		public static void PrepareMainLooper() => MainLooper.thread = Thread.CurrentThread;
		public static Looper MyLooper() => MainLooper.thread == Thread.CurrentThread ? MainLooper : null;
		public Thread Thread => thread;

		internal void Enqueue(Action action, long delayMillis)
		{
			lock (queue) { queue.Add((Environment.TickCount64 + Math.Max(0, delayMillis), seq++, action)); Monitor.PulseAll(queue); }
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
					var now = Environment.TickCount64;
					var first = l.queue.OrderBy(q => q.due).ThenBy(q => q.seq).FirstOrDefault();
					if (first.action != null && first.due <= now) { l.queue.Remove(first); next = first.action; }
					else Monitor.Wait(l.queue, first.action == null ? Timeout.Infinite : (int)(first.due - now));
				}
				next?.Invoke();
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
	public enum BuildVersionCodes { M = 23, O = 26, S = 31, Tiramisu = 33 }
}
