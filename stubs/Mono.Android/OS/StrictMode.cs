// Stand-in for Mono.Android's Android.OS.StrictMode (thread and VM policies) and Android.OS.Strictmode.Violation.
// The host runs no disk, network or instance-count checks, so no violation is ever reported; the policy set last
// is kept, as on Android.
using System;
using System.Collections.Generic;
using Java.Util.Concurrent;

namespace Android.OS
{
	public static class StrictMode
	{
		public static ThreadPolicy CurrentThreadPolicy { get; private set; }
		public static VmPolicy CurrentVmPolicy { get; private set; }
		public static void SetThreadPolicy(ThreadPolicy policy) => CurrentThreadPolicy = policy;
		public static void SetVmPolicy(VmPolicy policy) => CurrentVmPolicy = policy;

		public interface IOnThreadViolationListener : Android.Runtime.IJavaObject { void OnThreadViolation(Strictmode.Violation v); }
		public interface IOnVmViolationListener : Android.Runtime.IJavaObject { void OnVmViolation(Strictmode.Violation v); }

		public sealed class ThreadPolicy : Java.Lang.Object
		{
			public bool DetectsAll { get; private set; }
			public bool PermitsDiskReads { get; private set; }
			public bool Logs { get; private set; }
			public bool FlashesScreen { get; private set; }
			public (IExecutor Executor, IOnThreadViolationListener Listener) Listener { get; private set; }

			public sealed class Builder : Java.Lang.Object
			{
				readonly ThreadPolicy policy = new ThreadPolicy();
				public Builder DetectAll() { policy.DetectsAll = true; return this; }
				public Builder PermitAll() { policy.DetectsAll = false; policy.PermitsDiskReads = true; return this; }
				public Builder PermitDiskReads() { policy.PermitsDiskReads = true; return this; }
				public Builder PenaltyLog() { policy.Logs = true; return this; }
				public Builder PenaltyFlashScreen() { policy.FlashesScreen = true; return this; }
				public Builder PenaltyListener(IExecutor executor, IOnThreadViolationListener listener) { policy.Listener = (executor, listener); return this; }
				/// <summary>
				/// Hands out the builder's own policy object, so later builder calls still change a
				/// policy already built and set, while Android's build() makes a new, fixed policy.
				/// </summary>
				public ThreadPolicy Build() => policy;
			}
		}

		public sealed class VmPolicy : Java.Lang.Object
		{
			public IReadOnlyDictionary<string, int> ClassInstanceLimits => limits;
			readonly Dictionary<string, int> limits = new Dictionary<string, int>();
			public bool Logs { get; private set; }
			public (IExecutor Executor, IOnVmViolationListener Listener) Listener { get; private set; }

			public sealed class Builder : Java.Lang.Object
			{
				readonly VmPolicy policy = new VmPolicy();
				public Builder SetClassInstanceLimit(Java.Lang.Class klass, int instanceLimit) { policy.limits[klass.Name] = instanceLimit; return this; }
				public Builder PenaltyListener(IExecutor executor, IOnVmViolationListener listener) { policy.Listener = (executor, listener); return this; }
				public Builder PenaltyLog() { policy.Logs = true; return this; }
				public VmPolicy Build() => policy;
			}
		}
	}
}

namespace Android.OS.Strictmode
{
	public class Violation : Java.Lang.Throwable
	{
		public Violation(string message) : base(message) { }
		public string LocalizedMessage => Message;
	}
}
