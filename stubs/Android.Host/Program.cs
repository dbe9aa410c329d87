// Stand-in for the Android OS process that hosts the app: creates the app's Application (the class marked
// [Application], else Android's own), calls its OnCreate, starts its launcher activity ([Activity(MainLauncher = true)],
// else the one class marked [Activity]), runs the main looper with a frame every 16 ms (layout, global layout, pre-draw,
// then the shown views asked to redraw draw on a canvas that keeps nothing) until the screen has settled (its view tree
// unchanged for 20 frames) or the time is up, and prints the screen's view tree as text: type, id (resource name), text,
// a text field's error, visibility; open dialogs follow.
// The launcher gets the MAIN/LAUNCHER intent, or with --uri a VIEW intent with that data (as a link that opens the app).
// Then it takes the user's steps in order, each run on the main looper and followed by running until the screen settles
// again; open dialogs take them first. A step that names a view not on the screen stops the run with a message.
//   type <id> <text>     the text goes into the field (or the field inside that view) as the keyboard puts it
//   clear <id>           the field's text (or that of the field inside that view) is deleted, as the keyboard's delete key does
//   tap <id or text>     a touch on the view: a view that is not shown, disabled or not clickable does nothing
//   item <list id> <n>   a touch on the item at position n (from 0) of a list or recycler view
//   hold <id or text>    a touch held on the view for 0.6 s (a long press)
//   double <id or text>  two taps on the view 100 ms apart (a double tap)
//   touch <id> <x> <y>   a tap at that point of the view, in its pixels (a chart takes its touches by position)
//   link <id> <url>     a tap on a link to the url in the page of that web view (its client may take it over, as a mailto: link)
//   script <id> <i>.<m>  the page's script in that web view calls the app's interface i, method m (window.i.m())
//   drag <id> <x1> <y1> <x2> <y2>  a finger put on the view at the first point, moved to the second and lifted there
//                                  (with a last word "cancel": the system cancels the touch there instead)
//   back                 the back key: the top dialog is cancelled, else the activity's back press
//   wait <seconds>       the app runs on for that long
// An exception that the app's handler (AndroidEnvironment.UnhandledExceptionRaiser) lets through ends the process, as on
// Android: it is printed and the exit code is 1.
// Options: --application <type> --activity <type> --uri <uri> --run-for <max seconds> --step <step> (repeatable)
// --each (print the screen after each step, not only after the last)
// --data-dir <folder> (the app's data folder: its files, cache and shared preferences, kept for the next run on it; without
// it each run gets a fresh temporary folder, removed at its end)
using System;
using System.Collections.Generic;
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
using AndroidX.RecyclerView.Widget;

namespace Android.Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string Option(string name) => args.SkipWhile(a => a != name).Skip(1).FirstOrDefault();
			var app = typeof(Mobile.Droid.miriNex.Resource).Assembly;
			if (Option("--data-dir") is { } dataDirectory) Context.DataDirectory = System.IO.Path.GetFullPath(dataDirectory);
			AndroidProcess process;
			try { process = AndroidProcess.Start(app, Option("--application"), Option("--activity"), Option("--uri")); }
			catch (ArgumentException e) { Console.Error.WriteLine(e.Message); return 1; }
			var max = TimeSpan.FromSeconds(double.Parse(Option("--run-for") ?? "20", CultureInfo.InvariantCulture));
			var steps = args.Where((a, i) => i > 0 && args[i - 1] == "--step").ToList();
			try
			{
				var settled = process.RunUntilSettled(max);
				for (int i = 0; ; i++)
				{
					if (i == steps.Count || args.Contains("--each"))
					{
						if (i > 0) Console.WriteLine($"after --step \"{steps[i - 1]}\":");
						Console.WriteLine($"{process.Application.GetType().FullName} / {process.Activity?.GetType().FullName}{(settled ? "" : " (not settled)")}");
						Console.Write(process.DumpScreen());
					}
					if (i == steps.Count) return 0;
					settled = process.Step(steps[i], max);
				}
			}
			catch (AndroidProcess.StepException e) { Console.Error.WriteLine(e.Message); return 1; }
			catch (Exception e) { Console.Error.WriteLine($"FATAL EXCEPTION: main (the app's process ends)\n{e}"); return 1; }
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
		/// (true) or the time is up (false); with a least time, not before that. An exception that the app's handler lets
		/// through comes out of here: on Android it ends the process.</summary>
		public bool RunUntilSettled(TimeSpan max, TimeSpan least = default)
		{
			var main = new Handler(Looper.MainLooper);
			string last = null; int same = 0; bool settled = false;
			var start = System.Environment.TickCount64;
			var deadline = start + (long)max.TotalMilliseconds;
			Action frame = null;
			var canvas = new Android.Graphics.Canvas();
			frame = () =>
			{
				if (System.Environment.TickCount64 >= deadline) { Looper.MainLooper.Quit(); return; }
				// The next frame comes even when this one throws and the app's handler marks the exception handled.
				main.PostDelayed(frame, 16);
				foreach (var root in Windows())
				{
					root.Layout(0, 0, 1080, 1920);
					root.ViewTreeObserver.DispatchOnGlobalLayout();
					root.ViewTreeObserver.DispatchOnPreDraw();
					foreach (var view in Tree(root).Where(v => v.IsShown).ToList()) view.DrawIfDirty(canvas);
				}
				if (Activity?.Window != null) { var now = DumpScreen(); same = now == last ? same + 1 : 0; last = now; }
				if (same >= 20 && System.Environment.TickCount64 >= start + (long)least.TotalMilliseconds) { settled = true; Looper.MainLooper.Quit(); }
			};
			main.Post(frame);
			try { Looper.Loop(); }
			finally { main.RemoveCallbacks(frame); }
			return settled;
		}

		/// <summary>A user's step that cannot be taken: it names a view that is not on the screen, or is not a step.</summary>
		public sealed class StepException : Exception { public StepException(string message) : base(message) { } }

		/// <summary>Runs one of the user's steps (see the top of this file) on the main looper, then runs until the screen
		/// settles again (see RunUntilSettled).</summary>
		public bool Step(string step, TimeSpan max)
		{
			var words = step.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			string failure = null;
			TimeSpan? wait = words is ["wait", var w] && double.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) ? TimeSpan.FromSeconds(seconds)
				: words.FirstOrDefault() == "hold" ? TimeSpan.FromMilliseconds(HoldMillis + 100) : null;
			View Named(string name) => Find(name) ?? throw new StepException($"no view \"{name}\" on the screen.");
			Action run = (words.FirstOrDefault(), words.Length) switch
			{
				("type", 3) => () => TypeText(Named(words[1]), words[2]),
				("clear", 2) => () => TypeText(Named(words[1]), null),
				("tap", > 1) => () => Tap(Named(step.Trim().Substring(4).Trim())),
				("hold", > 1) => () => Tap(Named(step.Trim().Substring(5).Trim()), hold: HoldMillis),
				("double", > 1) => () => { var view = Named(step.Trim().Substring(7).Trim()); Tap(view); Tap(view, later: 100); },
				("touch", 3) when words[2].Split(' ') is [var tx, var ty] && float.TryParse(tx, NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
					&& float.TryParse(ty, NumberStyles.Float, CultureInfo.InvariantCulture, out var y) => () => Tap(Named(words[1]), x, y),
				("drag", 3) when words[2].Split(' ') is { Length: 4 or 5 } p && p.Take(4).All(v => float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
					&& (p.Length == 4 || p[4] == "cancel") =>
					() => Drag(Named(words[1]), p.Take(4).Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray(), p.Length == 5),
				("item", 3) when int.TryParse(words[2], out var n) => () => Tap(Item(Named(words[1]), n) ?? throw new StepException($"\"{words[1]}\" has no item {n}.")),
				("link", 3) => () => (Named(words[1]) as Android.Webkit.WebView ?? throw new StepException($"\"{words[1]}\" is no web view.")).LoadUrl(words[2]),
				("script", 3) when words[2].Split('.') is [var name, var method] => () =>
				{
					if (!(Named(words[1]) is Android.Webkit.WebView web && web.CallInterface(name, method)))
						throw new StepException($"\"{words[1]}\" has no script interface {words[2]}.");
				},
				("back", 1) => () => { if (Dialog.Showing.LastOrDefault() is { } top) top.Cancel(); else Activity.OnBackPressed(); },
				("wait", 2) when wait != null => () => { },
				_ => throw new StepException($"--step \"{step}\": not a step (type <id> <text>, clear <id>, tap <id or text>, item <list id> <n>, hold <id or text>, double <id or text>, touch <id> <x> <y>, link <web view id> <url>, script <web view id> <interface>.<method>, drag <id> <x1> <y1> <x2> <y2> [cancel], back, wait <seconds>)."),
			};
			new Handler(Looper.MainLooper).Post(() => { try { run(); } catch (StepException e) { failure = $"--step \"{step}\": {e.Message}"; Looper.MainLooper.Quit(); } });
			var settled = RunUntilSettled(max + (wait ?? default), wait ?? default);
			return failure == null ? settled : throw new StepException(failure);
		}

		/// <summary>The windows on the screen, the topmost first: the open dialogs, the last shown on top, then the activity's.</summary>
		IEnumerable<View> Windows() => Dialog.Showing.AsEnumerable().Reverse().Select(d => d.Window.DecorView).Append(Activity?.Window?.DecorView).Where(v => v != null);
		static IEnumerable<View> Tree(View view) =>
			view is ViewGroup g ? Enumerable.Range(0, g.ChildCount).SelectMany(i => Tree(g.GetChildAt(i))).Prepend(view) : new[] { view };

		/// <summary>The view with that id (resource name) or text, the shown ones first, each in window order (topmost first).</summary>
		View Find(string name) => Windows().SelectMany(Tree).Where(v => IdName(v) == name || v is TextView t && t.Text == name).OrderBy(v => !v.IsShown).ThenBy(OffPage).FirstOrDefault();

		/// <summary>A view on a pager's page other than the current one: off the screen, so the last choice of a tap.</summary>
		static bool OffPage(View view)
		{
			for (var v = view; v.Parent is View parent; v = parent)
				if (parent is RecyclerView list && list.Parent is AndroidX.ViewPager2.Widget.ViewPager2 pager && list.GetChildAdapterPosition(v) != pager.CurrentItem)
					return true;
			return false;
		}

		const int HoldMillis = 600;

		/// <summary>A finger's tap at a point of the view (its middle by default), through its touch dispatch as the screen sends
		/// it: a view not shown gets none. Held, the finger lifts that much later (the looper runs on meanwhile); later, its
		/// touches are stamped that much after now.</summary>
		/// A touch that the view does not take goes up to the first parent that takes it (a text in a list row taps the row).
		static void Tap(View view, float? x = null, float? y = null, int hold = 0, long later = 0)
		{
			if (!view.IsShown) return;
			var time = SystemClock.UptimeMillis() + later;
			bool Touch(View v, MotionEventActions action)
			{
				var e = MotionEvent.Obtain(time, action == MotionEventActions.Up ? time + hold : time, action, x ?? view.Width / 2f, y ?? view.Height / 2f, 0);
				return v == view ? v.DispatchTouchEvent(e) : v.DispatchTouchEventToSelf(e);
			}
			var target = view;
			while (target != null && !Touch(target, MotionEventActions.Down)) target = target.Parent as View;
			if (target != null && hold > 0) new Handler(Looper.MainLooper).PostDelayed(() => Touch(target, MotionEventActions.Up), hold);
			else if (target != null) Touch(target, MotionEventActions.Up);
		}

		/// <summary>A finger put on the view at (x1, y1), moved in ten steps a frame apart to (x2, y2) and lifted there, through its
		/// touch dispatch as Tap does (the view, else the first parent that takes the touch); cancelled there instead when asked.</summary>
		static void Drag(View view, float[] p, bool cancel = false)
		{
			if (!view.IsShown) return;
			var time = SystemClock.UptimeMillis();
			bool Touch(View v, MotionEventActions action, float t)
			{
				var e = MotionEvent.Obtain(time, time + (long)(t * 160), action, p[0] + (p[2] - p[0]) * t, p[1] + (p[3] - p[1]) * t, 0);
				return v == view ? v.DispatchTouchEvent(e) : v.DispatchTouchEventToSelf(e);
			}
			var target = view;
			while (target != null && !Touch(target, MotionEventActions.Down, 0)) target = target.Parent as View;
			if (target == null) return;
			for (var i = 1; i <= 10; i++) Touch(target, MotionEventActions.Move, i / 10f);
			Touch(target, cancel ? MotionEventActions.Cancel : MotionEventActions.Up, 1);
		}

		/// <summary>The keyboard's text: the field (the view, or the first field in it) is tapped and, once it has the focus,
		/// takes the text in place of its selection (no text: its whole text is deleted), its text-changed listeners called.</summary>
		static void TypeText(View view, string text)
		{
			var field = view as EditText ?? Tree(view).OfType<EditText>().FirstOrDefault() ?? throw new StepException($"\"{IdName(view) ?? text}\" is no text field.");
			Tap(field);
			if (field.IsFocused) field.Text = text == null ? "" : field.Text.Remove(field.SelectionStart, field.SelectionEnd - field.SelectionStart).Insert(field.SelectionStart, text);
		}

		/// <summary>The view of the item at that position of the list (the view, or the first list in it).</summary>
		static View Item(View view, int position) => Tree(view).FirstOrDefault(v => v is AdapterView || v is RecyclerView) switch
		{
			AdapterView list => position >= 0 && position < list.ChildCount ? list.GetChildAt(position) : null,
			RecyclerView list => list.FindViewHolderForAdapterPosition(position)?.ItemView,
			_ => throw new StepException($"\"{IdName(view)}\" is no list."),
		};

		/// <summary>The activity's window, then each open dialog's, as indented lines.</summary>
		public string DumpScreen()
		{
			var text = new StringBuilder();
			if (Activity?.Window?.DecorView is { } root) Dump(root, 0, text);
			foreach (var d in Dialog.Showing) { text.AppendLine("[dialog]"); Dump(d.Window.DecorView, 1, text); }
			return text.ToString();
		}

		static string IdName(View view)
		{
			if (view.Id == View.NoId) return null;
			try { return Android.App.Application.Context.Resources.GetResourceEntryName(view.Id); } catch (Android.Content.Res.Resources.NotFoundException) { return $"0x{view.Id:x}"; }
		}

		void Dump(View view, int depth, StringBuilder text)
		{
			var id = IdName(view);
			text.Append(' ', depth * 2).Append(view.GetType().Name);
			if (id != null) text.Append(" #").Append(id);
			if (view is TextView t && t.Text.Length > 0) text.Append(" \"").Append(t.Text.Replace("\n", "\\n")).Append('"');
			if (view is Google.Android.Material.TextField.TextInputLayout { Error: { } error }) text.Append(" error \"").Append(error).Append('"');
			if (view.Visibility != ViewStates.Visible) text.Append(' ').Append(view.Visibility.ToString().ToLowerInvariant());
			text.AppendLine();
			if (view is ViewGroup g) for (int i = 0; i < g.ChildCount; i++) Dump(g.GetChildAt(i), depth + 1, text);
		}
	}
}
