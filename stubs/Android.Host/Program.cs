// Stand-in for the Android OS process that hosts the app: creates the app's Application (the class marked
// [Application], else Android's own), calls its OnCreate, starts its launcher activity ([Activity(MainLauncher = true)],
// else the one class marked [Activity]), runs the main looper with a frame every 16 ms (layout, global layout, pre-draw)
// until the screen has settled (its view tree unchanged for 20 frames) or the time is up, and prints the screen's view
// tree as text: type, id (resource name), text, visibility; open dialogs follow.
// The launcher gets the MAIN/LAUNCHER intent, or with --uri a VIEW intent with that data (as a link that opens the app).
// Options: --application <type> --activity <type> --uri <uri> --run-for <max seconds>
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string Option(string name) => args.SkipWhile(a => a != name).Skip(1).FirstOrDefault();
			var app = typeof(Mobile.Droid.miriNex.Resource).Assembly;
			AndroidProcess process;
			try { process = AndroidProcess.Start(app, Option("--application"), Option("--activity"), Option("--uri")); }
			catch (ArgumentException e) { Console.Error.WriteLine(e.Message); return 1; }
			var settled = process.RunUntilSettled(TimeSpan.FromSeconds(double.Parse(Option("--run-for") ?? "20", CultureInfo.InvariantCulture)));
			Console.WriteLine($"{process.Application.GetType().FullName} / {process.Activity?.GetType().FullName}{(settled ? "" : " (not settled)")}");
			Console.Write(process.DumpScreen());
			return 0;
		}
	}

	/// <summary>The app's process: its Application, the activity on screen and the main looper that runs them.</summary>
	public sealed class AndroidProcess
	{
		AndroidProcess(Application application) { Application = application; }
		public Application Application { get; }
		public Activity Activity { get; private set; }

		/// <summary>Creates the Application, calls OnCreate and queues the launch of the launcher activity on the main looper
		/// of the calling thread (types by name, else as Android finds them in the manifest attributes).</summary>
		public static AndroidProcess Start(Assembly app, string applicationName = null, string activityName = null, string uri = null)
		{
			var types = app.GetTypes().Where(t => !t.IsAbstract && !t.ContainsGenericParameters).ToList();
			Type Find(string name) => name == null ? null : types.FirstOrDefault(t => t.FullName == name || t.Name == name) ?? throw new ArgumentException($"no type {name} in {app.GetName().Name}");
			var applicationType = Find(applicationName) ?? types.FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null) ?? typeof(Application);
			var declared = types.Where(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>() != null).ToList();
			var launcher = Find(activityName) ?? declared.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>().MainLauncher) ?? (declared.Count == 1 ? declared[0] : null)
				?? throw new ArgumentException($"No launcher activity in {app.GetName().Name} ({declared.Count} activities declared in the build); name one with --activity.");

			Looper.PrepareMainLooper();
			var process = new AndroidProcess((Application)Create(applicationType));
			process.Application.OnCreate();
			var intent = new Intent(process.Application, launcher);
			if (uri == null) { intent.Action = Intent.ActionMain; intent.AddCategory(Intent.CategoryLauncher); }
			else { intent.Action = Intent.ActionView; intent.SetData(Android.Net.Uri.Parse(uri)); }
			new Handler(Looper.MainLooper).Post(() => process.Activity = process.Application.StartActivity(intent));
			return process;
		}

		/// <summary>The class's default constructor, else its Java-peer constructor as the runtime calls it for a Java-created object.</summary>
		static object Create(Type type) =>
			type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) is { } ctor ? ctor.Invoke(null)
			: Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);

		/// <summary>Runs the main looper, a frame every 16 ms, until the screen's view tree stays the same for 20 frames
		/// (true) or the time is up (false).</summary>
		public bool RunUntilSettled(TimeSpan max)
		{
			var main = new Handler(Looper.MainLooper);
			string last = null; int same = 0; bool settled = false;
			var deadline = System.Environment.TickCount64 + (long)max.TotalMilliseconds;
			Action frame = null;
			frame = () =>
			{
				if (Activity?.Window?.DecorView is { } root)
				{
					root.Layout(0, 0, 1080, 1920);
					root.ViewTreeObserver.DispatchOnGlobalLayout();
					root.ViewTreeObserver.DispatchOnPreDraw();
					var now = DumpScreen();
					same = now == last ? same + 1 : 0; last = now;
				}
				if (same >= 20) { settled = true; Looper.MainLooper.Quit(); return; }
				if (System.Environment.TickCount64 >= deadline) { Looper.MainLooper.Quit(); return; }
				main.PostDelayed(frame, 16);
			};
			main.Post(frame);
			Looper.Loop();
			return settled;
		}

		/// <summary>The activity's window, then each open dialog's, as indented lines.</summary>
		public string DumpScreen()
		{
			var text = new StringBuilder();
			if (Activity?.Window?.DecorView is { } root) Dump(root, 0, text);
			foreach (var d in Dialog.Showing) { text.AppendLine("[dialog]"); Dump(d.Window.DecorView, 1, text); }
			return text.ToString();
		}

		void Dump(View view, int depth, StringBuilder text)
		{
			string id = null;
			if (view.Id != View.NoId) try { id = Application.Resources.GetResourceEntryName(view.Id); } catch (Android.Content.Res.Resources.NotFoundException) { id = $"0x{view.Id:x}"; }
			text.Append(' ', depth * 2).Append(view.GetType().Name);
			if (id != null) text.Append(" #").Append(id);
			if (view is TextView t && t.Text.Length > 0) text.Append(" \"").Append(t.Text.Replace("\n", "\\n")).Append('"');
			if (view.Visibility != ViewStates.Visible) text.Append(' ').Append(view.Visibility.ToString().ToLowerInvariant());
			text.AppendLine();
			if (view is ViewGroup g) for (int i = 0; i < g.ChildCount; i++) Dump(g.GetChildAt(i), depth + 1, text);
		}
	}
}
