// Stand-in for Mono.Android's Android.App: Application and Activity with their lifecycles, played by the host
// in memory (create, start, resume, pause, stop, destroy); the content view is the activity's view tree;
// the main thread's synchronization context posts to the main looper.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }
	[Flags] public enum PendingIntentFlags { OneShot = 1073741824, NoCreate = 536870912, CancelCurrent = 268435456, UpdateCurrent = 134217728, Immutable = 67108864, Mutable = 33554432 }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ApplicationAttribute : Attribute { public string Name { get; set; } }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Name { get; set; }
		public bool MainLauncher { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute { public bool Exported { get; set; } }

	[Register("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : ContextWrapper
	{
		readonly List<IActivityLifecycleCallbacks> callbacks = new();
		internal static Application Host { get; private set; }

		/// <summary>The runtime starts the app in the device's locale; a host without one (the invariant culture) stands for an en-US device.</summary>
		static Application() { if (CultureInfo.CurrentUICulture.Name.Length == 0) CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("en-US"); }
		public Application() : base(null) { Host = this; }
		protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Host = this; }

		public static Context Context => Host;
		/// <summary>Posts to the main thread's looper.</summary>
		public static SynchronizationContext SynchronizationContext { get; } = new LooperSynchronizationContext(Looper.MainLooper);
		public override Context ApplicationContext => this;
		public virtual void OnCreate() { }
		public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => callbacks.Add(callback);
		public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => callbacks.Remove(callback);

		/// <summary>Creates the activity the intent names and takes it to the resumed state.</summary>
		internal Activity StartActivity(Intent intent)
		{
			// Another app's activity (an implicit intent): the system's log records its start, as Android's activity manager does.
			if (intent.Component == null) { Android.Util.Log.Info("ActivityManager", $"START u0 {{act={intent.Action} dat={intent.Data}}}"); return null; }
			var activity = (Activity)Activator.CreateInstance(intent.Component, true);
			activity.Launch(this, intent);
			return activity;
		}
		internal void Dispatch(Action<IActivityLifecycleCallbacks> call) { foreach (var c in callbacks.ToArray()) call(c); }

		// Started services, one instance per class, as Android keeps them.
		readonly Dictionary<Type, Service> services = new();
		internal void StartService(Intent intent)
		{
			if (intent.Component == null) return;
			if (!services.TryGetValue(intent.Component, out var service))
			{
				services[intent.Component] = service = (Service)Activator.CreateInstance(intent.Component, true);
				service.Attach(this);
				service.OnCreate();
			}
			service.OnStartCommand(intent, 0, ++service.StartId);
		}
		internal bool StopService(Intent intent)
		{
			if (intent.Component == null || !services.Remove(intent.Component, out var service)) return false;
			service.OnDestroy();
			return true;
		}
		/// <summary>Delivers an intent to the receiver class it names, as a broadcast does.</summary>
		internal void SendBroadcast(Intent intent)
		{
			if (intent.Component == null) return;
			((BroadcastReceiver)Activator.CreateInstance(intent.Component, true)).OnReceive(this, intent);
		}

		public interface IActivityLifecycleCallbacks : IJavaObject
		{
			void OnActivityCreated(Activity activity, Bundle savedInstanceState);
			void OnActivityStarted(Activity activity);
			void OnActivityResumed(Activity activity);
			void OnActivityPaused(Activity activity);
			void OnActivityStopped(Activity activity);
			void OnActivityDestroyed(Activity activity);
			void OnActivitySaveInstanceState(Activity activity, Bundle outState);
		}
	}

	[Register("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : ContextWrapper
	{
		public Activity() : base(null) { }
		protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Application Application { get; private set; }
		public Intent Intent { get; set; }
		public string Title { get; set; }
		public Window Window { get; private set; }
		public bool IsFinishing { get; private set; }
		public bool IsDestroyed { get; private set; }
		public override Context ApplicationContext => Application;
		public LayoutInflater LayoutInflater => LayoutInflater.From(this);
		public int ThemeResId { get; private set; }
		public virtual void SetTheme(int resid) => ThemeResId = resid;
		/// <summary>The orientation the activity asks for; the host's screen does not rotate.</summary>
		public virtual Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; } = Android.Content.PM.ScreenOrientation.Unspecified;
		/// <summary>The focused view of the window, if any.</summary>
		public View CurrentFocus => Window?.DecorView.FindFocus();
		/// <summary>Permissions asked for; the host grants none, and answers at once with "denied".</summary>
		public void RequestPermissions(string[] permissions, int requestCode) =>
			new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => OnRequestPermissionsResult(requestCode, permissions, Array.ConvertAll(permissions, _ => Android.Content.PM.Permission.Denied)));

		/// <summary>Runs the activity from creation to the resumed state and shows its window, as the host does for a started activity.</summary>
		internal void Launch(Application app, Intent intent)
		{
			Application = app; Intent = intent; Window = new Window(this);
			AttachBaseContext(app);
			OnCreate(null); app.Dispatch(c => c.OnActivityCreated(this, null));
			OnStart(); app.Dispatch(c => c.OnActivityStarted(this));
			OnResume(); app.Dispatch(c => c.OnActivityResumed(this));
			OnPostResume();
			Window.DecorView.DispatchAttached(true);
		}

		/// <summary>Hands the activity a new intent, as a launch of a running singleTop activity does: paused, new intent, resumed.</summary>
		internal void DeliverNewIntent(Intent intent)
		{
			OnPause(); Application.Dispatch(c => c.OnActivityPaused(this));
			OnNewIntent(intent);
			OnResume(); Application.Dispatch(c => c.OnActivityResumed(this));
			OnPostResume();
		}

		/// <summary>Takes the activity down: paused, stopped, its window gone, destroyed.</summary>
		public virtual void Finish()
		{
			if (IsFinishing) return;
			IsFinishing = true;
			OnPause(); Application.Dispatch(c => c.OnActivityPaused(this));
			OnStop(); Application.Dispatch(c => c.OnActivityStopped(this));
			Window.DecorView.DispatchAttached(false);
			OnDestroy(); Application.Dispatch(c => c.OnActivityDestroyed(this));
			IsDestroyed = true;
		}

		/// <summary>Takes the activity down with its state saved and builds it again from that state in a new window (here the same object is created again).</summary>
		public virtual void Recreate()
		{
			var state = new Bundle();
			SaveAndStop(state);
			Window.DecorView.DispatchAttached(false);
			OnDestroy(); Application.Dispatch(c => c.OnActivityDestroyed(this));
			Window = new Window(this);
			OnCreate(state); Application.Dispatch(c => c.OnActivityCreated(this, state));
			OnStart(); Application.Dispatch(c => c.OnActivityStarted(this));
			OnResume(); Application.Dispatch(c => c.OnActivityResumed(this));
			OnPostResume();
			Window.DecorView.DispatchAttached(true);
		}

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		public virtual void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState) => OnCreate(savedInstanceState);
		protected virtual void OnStart() { }
		protected virtual void OnRestart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPostResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnNewIntent(Intent intent) { }
		protected virtual void OnSaveInstanceState(Bundle outState) { }
		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults) { }
		/// <summary>Back with nothing to go back to finishes the activity.</summary>
		public virtual void OnBackPressed() => Finish();
		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
		public void FinishAndRemoveTask() => Finish();
		/// <summary>The activity going to the background: its state saved, then stopped (as when another app comes to the front).</summary>
		internal void SaveAndStop(Bundle outState)
		{
			OnPause(); Application.Dispatch(c => c.OnActivityPaused(this));
			OnSaveInstanceState(outState); Application.Dispatch(c => c.OnActivitySaveInstanceState(this, outState));
			OnStop(); Application.Dispatch(c => c.OnActivityStopped(this));
		}
		/// <summary>Touches go to the window's view tree.</summary>
		public virtual bool DispatchTouchEvent(MotionEvent ev) => Window.DecorView.DispatchTouchEvent(ev);

		public virtual void SetContentView(int layoutResID) { Window.Content.RemoveAllViews(); LayoutInflater.Inflate(layoutResID, Window.Content, true); }
		public virtual void SetContentView(View view) { Window.Content.RemoveAllViews(); Window.Content.AddView(view); }
		public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);
		public View FindViewById(int id) => Window.DecorView.FindViewById<View>(id);
		/// <summary>Another app's screen for a result: the host has no other apps, so the result comes back at once, cancelled and with no data.</summary>
		public virtual void StartActivityForResult(Intent intent, int requestCode) =>
			new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => OnActivityResult(requestCode, Result.Canceled, null));
		public virtual void StartIntentSenderForResult(Android.Content.IntentSender intent, int requestCode, Intent fillInIntent, ActivityFlags flagsMask, ActivityFlags flagsValues, int extraFlags) =>
			new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => OnActivityResult(requestCode, Result.Canceled, null));
	}

	/// <summary>A background component the host creates on StartService and destroys on StopService.</summary>
	public abstract class Service : ContextWrapper
	{
		protected Service() : base(null) { }
		internal int StartId;
		public Application Application { get; private set; }
		internal void Attach(Application app) { Application = app; AttachBaseContext(app); }
		public virtual void OnCreate() { }
		public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
		public abstract IBinder OnBind(Intent intent);
		public virtual void OnDestroy() { }
	}
	public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }
	[Flags] public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

	/// <summary>An intent to be sent later on the app's behalf: here a broadcast to a receiver class, or an activity start.</summary>
	public sealed class PendingIntent : Java.Lang.Object
	{
		readonly Intent intent; readonly bool broadcast;
		PendingIntent(Intent intent, bool broadcast) { this.intent = intent; this.broadcast = broadcast; }
		public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) => new PendingIntent(intent, true);
		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) => new PendingIntent(intent, false);
		public Android.Content.IntentSender IntentSender => new Android.Content.IntentSender();
		public void Send()
		{
			if (broadcast) Application.Host.SendBroadcast(intent); else Application.Host.StartActivity(intent);
		}
	}

	/// <summary>A notification as built: its texts, icon, intent and custom views.</summary>
	public class Notification : Java.Lang.Object
	{
		public string ChannelId { get; internal set; }
		public string Title { get; set; }
		public string Text { get; set; }
		public int Icon { get; set; }
		public int Color { get; set; }
		public int Priority { get; set; }
		public int Visibility { get; set; }
		public long When { get; set; }
		public bool AutoCancel { get; set; }
		public long[] Vibrate { get; set; }
		public Android.Net.Uri Sound { get; set; }
		public PendingIntent ContentIntent { get; set; }
		public Java.Lang.Object Style { get; set; }
		public Android.Widget.RemoteViews ContentView { get; set; }
		public Android.Widget.RemoteViews BigContentView { get; set; }
		public System.Collections.Generic.IList<(int icon, string title, PendingIntent intent)> Actions { get; } = new System.Collections.Generic.List<(int, string, PendingIntent)>();
	}

	public enum AlarmType { RtcWakeup = 0, Rtc = 1, ElapsedRealtimeWakeup = 2, ElapsedRealtime = 3 }

	/// <summary>Fires pending intents at a time on the elapsed-realtime clock, through the main looper.</summary>
	public class AlarmManager : Java.Lang.Object
	{
		readonly Dictionary<PendingIntent, object> scheduled = new();
		public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
		{
			var token = new object(); scheduled[operation] = token;
			long delay = type is AlarmType.ElapsedRealtime or AlarmType.ElapsedRealtimeWakeup
				? triggerAtMillis - SystemClock.ElapsedRealtime() : triggerAtMillis - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			new Handler(Looper.MainLooper).PostDelayed(() => { if (scheduled.TryGetValue(operation, out var t) && t == token) { scheduled.Remove(operation); operation.Send(); } }, Math.Max(0, delay));
		}
		public void Cancel(PendingIntent operation) => scheduled.Remove(operation);
	}

	/// <summary>The processes of the device: here only this one.</summary>
	public class ActivityManager : Java.Lang.Object
	{
		public IList<RunningAppProcessInfo> RunningAppProcesses => new List<RunningAppProcessInfo> { new RunningAppProcessInfo { ProcessName = Application.Host?.PackageName, Pid = Android.OS.Process.MyPid(), Uid = Android.OS.Process.MyUid() } };
		public class RunningAppProcessInfo : Java.Lang.Object
		{
			public string ProcessName { get; set; }
			public int Pid { get; set; }
			public int Uid { get; set; }
			public Importance Importance { get; set; } = Importance.Foreground;
			public int Lru { get; set; }
		}
		public enum Importance { Foreground = 100, Visible = 200, Service = 300, Cached = 400, Gone = 1000 }
	}

	/// <summary>A window over the activity: shown, it joins the host's list of open dialog windows.</summary>
	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		internal static readonly List<Dialog> Showing = new();
		public Dialog(Context context) { Context = context; Window = new Window(context); }
		public Dialog(Context context, int themeResId) : this(context) { }
		public Context Context { get; }
		public Window Window { get; }
		public bool IsShowing { get; private set; }
		public bool CanceledOnTouchOutside { get; private set; }
		public bool Cancelable { get; private set; } = true;
		public void SetCanceledOnTouchOutside(bool cancel) => CanceledOnTouchOutside = cancel;
		public void SetCancelable(bool flag) => Cancelable = flag;
		internal ViewGroup Content => Window.Content;
		internal object Listener;
		public virtual void SetContentView(View view) { Window.Content.RemoveAllViews(); Window.Content.AddView(view); }
		public virtual void Show()
		{
			if (IsShowing) return;
			IsShowing = true; Showing.Add(this);
			Window.DecorView.DispatchAttached(true);
		}
		public virtual void Dismiss()
		{
			if (!IsShowing) return;
			IsShowing = false; Showing.Remove(this);
			Window.DecorView.DispatchAttached(false);
			(Listener as IDialogInterfaceOnDismissListener)?.OnDismiss(this);
			DismissEvent?.Invoke(this, EventArgs.Empty);
		}
		/// <summary>Back or a touch outside: the cancel listener runs, then the dialog goes.</summary>
		public virtual void Cancel()
		{
			if (!Cancelable) return;
			(Listener as IDialogInterfaceOnCancelListener)?.OnCancel(this);
			CancelEvent?.Invoke(this, EventArgs.Empty);
			Dismiss();
		}
		public event EventHandler DismissEvent;
		public event EventHandler CancelEvent;
	}

	/// <summary>The dialogs that ask for a date or time; the host answers through the listener.</summary>
	public class DatePickerDialog : Java.Lang.Object
	{
		public interface IOnDateSetListener : IJavaObject { void OnDateSet(Android.Widget.DatePicker view, int year, int month, int dayOfMonth); }
	}
	public class TimePickerDialog : Java.Lang.Object
	{
		public interface IOnTimeSetListener : IJavaObject { void OnTimeSet(Android.Widget.TimePicker view, int hourOfDay, int minute); }
	}
}

namespace Android.Widget
{
	public class DatePicker : FrameLayout
	{
		public DatePicker(Context context) : base(context) { }
		public DateTime DateTime { get; set; } = DateTime.Today;
	}
	public class TimePicker : FrameLayout { public TimePicker(Context context) : base(context) { } }
}

namespace Android.Views
{
	/// <summary>An activity's window: the decor view whose content frame holds the activity's layout.</summary>
	public class Window : Java.Lang.Object
	{
		internal Window(Context context)
		{
			var decor = new Android.Widget.FrameLayout(context);
			Content = new Android.Widget.FrameLayout(context) { Id = 16908290 };
			decor.AddView(Content);
			DecorView = decor;
		}
		public View DecorView { get; }
		public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
		public Android.Transitions.Transition ExitTransition { get; set; }
		public SoftInput SoftInputMode { get; private set; }
		public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
		public Android.Transitions.Transition EnterTransition { get; set; }
		internal ViewGroup Content { get; }
	}

	public class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
	}
}
