// Stand-in for Mono.Android's Android.App: Application and Activity with their lifecycles, played by the host
// in memory (create, start, resume, pause, stop, destroy); the content view is the activity's view tree.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }
	[Flags] public enum PendingIntentFlags { OneShot = 1073741824, NoCreate = 536870912, CancelCurrent = 268435456, UpdateCurrent = 134217728, Immutable = 67108864, Mutable = 33554432 }

	[Register("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : ContextWrapper
	{
		readonly List<IActivityLifecycleCallbacks> callbacks = new();
		internal readonly List<Activity> Activities = new();
		internal ContentResolver Resolver { get; } = new ContentResolver();
		internal static Application Host { get; private set; }

		public Application() : base(null) { Host = this; }
		protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Host = this; }

		public static Context Context => Host;
		public override Context ApplicationContext => this;
		public virtual void OnCreate() { }
		public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => callbacks.Add(callback);
		public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => callbacks.Remove(callback);

		/// <summary>Creates the activity the intent names and takes it to the resumed state.</summary>
		internal void StartActivity(Context from, Intent intent)
		{
			if (intent.Component == null) return;
			var activity = (Activity)Activator.CreateInstance(intent.Component);
			activity.Launch(this, intent, null);
		}

		internal void Dispatch(Activity a, Bundle state, Action<IActivityLifecycleCallbacks> call)
		{
			foreach (var c in callbacks.ToArray()) call(c);
		}

		public interface IActivityLifecycleCallbacks : IJavaObject
		{
			void OnActivityCreated(Activity activity, Bundle savedInstanceState);
			void OnActivityStarted(Activity activity);
			void OnActivityResumed(Activity activity);
			void OnActivityPaused(Activity activity);
			void OnActivityStopped(Activity activity);
			void OnActivitySaveInstanceState(Activity activity, Bundle outState);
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
		public bool IsDestroyed { get; private set; }
		public override Context ApplicationContext => Application;
		public LayoutInflater LayoutInflater => LayoutInflater.From(this);

		/// <summary>Runs the activity from creation to the resumed state, as the host does for a started activity.</summary>
		internal void Launch(Application app, Intent intent, Bundle state)
		{
			Application = app; Intent = intent; Window = new Window(this);
			AttachBaseContext(app);
			app.Activities.Add(this);
			OnCreate(state); app.Dispatch(this, state, c => c.OnActivityCreated(this, state));
			OnStart(); app.Dispatch(this, null, c => c.OnActivityStarted(this));
			OnResume(); app.Dispatch(this, null, c => c.OnActivityResumed(this));
			Window.DecorView.DispatchAttached(true);
		}

		public virtual void Finish()
		{
			if (IsFinishing) return;
			IsFinishing = true;
			OnPause(); Application.Dispatch(this, null, c => c.OnActivityPaused(this));
			OnStop(); Application.Dispatch(this, null, c => c.OnActivityStopped(this));
			Window.DecorView.DispatchAttached(false);
			OnDestroy(); IsDestroyed = true; Application.Dispatch(this, null, c => c.OnActivityDestroyed(this));
			Application.Activities.Remove(this);
		}

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }

		public virtual void SetContentView(int layoutResID) { Window.Content.RemoveAllViews(); LayoutInflater.Inflate(layoutResID, Window.Content, true); }
		public virtual void SetContentView(View view) { Window.Content.RemoveAllViews(); Window.Content.AddView(view); }
		public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);
		public void RunOnUiThread(Action action)
		{
			if (Looper.MainLooper.IsCurrentThread) action(); else new Handler(Looper.MainLooper).Post(action);
		}
	}

	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		public Dialog(Context context) { Context = context; Window = new Window(context); }
		public Context Context { get; }
		public Window Window { get; }
		public bool IsShowing { get; private set; }
		public void Show() { IsShowing = true; Window.DecorView.DispatchAttached(true); }
		public void Dismiss() { if (!IsShowing) return; IsShowing = false; Window.DecorView.DispatchAttached(false); }
		public void Cancel() => Dismiss();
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
