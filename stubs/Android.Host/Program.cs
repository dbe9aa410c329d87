// Stand-in for the Android OS process that hosts the app: creates the app's Application (the class marked
// [Application], else Android's own), starts its launcher activity ([Activity(MainLauncher = true)], else the
// app's only activity), runs the main looper with a frame every 16 ms (layout, pre-draw) and, after the given
// time, prints the screen's view tree as text: type, id, text, visibility.
// Options: --application <type> --activity <type> --run-for <seconds>
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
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
			var types = app.GetTypes().Where(t => !t.IsAbstract).ToList();
			Type Find(string name) => name == null ? null : types.FirstOrDefault(t => t.FullName == name || t.Name == name) ?? throw new ArgumentException($"no type {name} in {app.GetName().Name}");

			Looper.PrepareMainLooper();
			var applicationType = Find(Option("--application")) ?? types.FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null) ?? typeof(Application);
			var activities = types.Where(t => typeof(Activity).IsAssignableFrom(t)).ToList();
			var launcher = Find(Option("--activity")) ?? activities.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true) ?? (activities.Count == 1 ? activities[0] : null);
			if (launcher == null)
			{
				Console.Error.WriteLine($"No launcher activity in {app.GetName().Name} ({activities.Count} activities in the build); name one with --activity.");
				return 1;
			}

			var application = (Application)Activator.CreateInstance(applicationType, true);
			application.OnCreate();
			Activity activity = null;
			var main = new Handler(Looper.MainLooper);
			main.Post(() => activity = application.StartActivity(new Intent(application, launcher)));
			Action frame = null;
			frame = () =>
			{
				var root = activity?.Window?.DecorView;
				if (root != null) { root.Layout(0, 0, 1080, 1920); root.ViewTreeObserver.DispatchOnPreDraw(); }
				main.PostDelayed(frame, 16);
			};
			main.Post(frame);
			main.PostDelayed(() => Looper.MainLooper.Quit(), (long)(double.Parse(Option("--run-for") ?? "2", System.Globalization.CultureInfo.InvariantCulture) * 1000));
			Looper.Loop();

			Console.WriteLine($"{applicationType.FullName} / {launcher.FullName}");
			Print(activity.Window.DecorView, application, 0);
			return 0;
		}

		static void Print(View view, Context context, int depth)
		{
			string id = null;
			if (view.Id != View.NoId) try { id = context.Resources.GetResourceEntryName(view.Id); } catch (Android.Content.Res.Resources.NotFoundException) { id = $"0x{view.Id:x}"; }
			Console.WriteLine($"{new string(' ', depth * 2)}{view.GetType().Name}{(id != null ? " #" + id : "")}{(view is TextView t ? $" \"{t.Text}\"" : "")}{(view.Visibility != ViewStates.Visible ? " " + view.Visibility.ToString().ToLowerInvariant() : "")}");
			if (view is ViewGroup g) for (int i = 0; i < g.ChildCount; i++) Print(g.GetChildAt(i), context, depth + 1);
		}
	}
}
