// Stand-in for Mono.Android's Android.App: Application and Activity with their lifecycles, played by the host
// in memory (create, start, resume, pause, stop, destroy); the content view is the activity's view tree;
// the main thread's synchronization context posts to the main looper.
using System;
using System.Collections.Generic;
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

	[Register("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : ContextWrapper
	{
		readonly List<IActivityLifecycleCallbacks> callbacks = new();
		internal static Application Host { get; private set; }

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
			if (intent.Component == null) return null;
			var activity = (Activity)Activator.CreateInstance(intent.Component, true);
			activity.Launch(this, intent);
			return activity;
		}
		internal void Dispatch(Action<IActivityLifecycleCallbacks> call) { foreach (var c in callbacks.ToArray()) call(c); }

		public interface IActivityLifecycleCallbacks : IJavaObject
		{
			void OnActivityCreated(Activity activity, Bundle savedInstanceState);
			void OnActivityStarted(Activity activity);
			void OnActivityResumed(Activity activity);
			void OnActivityPaused(Activity activity);
			void OnActivityStopped(Activity activity);
			void OnActivityDestroyed(Activity activity);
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
		public override Context ApplicationContext => Application;
		public LayoutInflater LayoutInflater => LayoutInflater.From(this);

		/// <summary>Runs the activity from creation to the resumed state and shows its window, as the host does for a started activity.</summary>
		internal void Launch(Application app, Intent intent)
		{
			Application = app; Intent = intent; Window = new Window(this);
			AttachBaseContext(app);
			OnCreate(null); app.Dispatch(c => c.OnActivityCreated(this, null));
			OnStart(); app.Dispatch(c => c.OnActivityStarted(this));
			OnResume(); app.Dispatch(c => c.OnActivityResumed(this));
			Window.DecorView.DispatchAttached(true);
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
		}

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		public virtual void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState) => OnCreate(savedInstanceState);
		protected virtual void OnStart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }

		public virtual void SetContentView(int layoutResID) { Window.Content.RemoveAllViews(); LayoutInflater.Inflate(layoutResID, Window.Content, true); }
		public virtual void SetContentView(View view) { Window.Content.RemoveAllViews(); Window.Content.AddView(view); }
		public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);
	}

	public class Dialog : Java.Lang.Object
	{
		public Dialog(Context context) { Window = new Window(context); }
		public Window Window { get; }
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
		internal ViewGroup Content { get; }
	}

	public class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
	}
}
