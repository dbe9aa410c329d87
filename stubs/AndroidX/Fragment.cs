// Stand-in for AndroidX.Fragment (Fragment, DialogFragment, FragmentActivity, FragmentManager, FragmentTransaction):
// fragments run through their lifecycle in memory with the activity that hosts them; a fragment added to a container
// gets its view from OnCreateView and joins the container in the view tree.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
	[Register("androidx/fragment/app/Fragment", DoNotGenerateAcw = true)]
	public class Fragment : Java.Lang.Object
	{
		internal enum State { Initial, Created, ViewCreated, Started, Resumed }
		internal State CurrentState;
		internal int ContainerId;

		public Fragment() { }
		protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		/// <summary>Makes the fragment class of that name (its [Register] name or full name) with the arguments, as Android restores fragments.</summary>
		public static Fragment Instantiate(Context context, string fname, Bundle args)
		{
			var type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
				.FirstOrDefault(t => typeof(Fragment).IsAssignableFrom(t) && !t.IsAbstract && Java.Lang.Class.NameOf(t) == fname)
				?? throw new InstantiationException($"Unable to instantiate fragment {fname}: make sure class name exists");
			// This stub accepts non-public parameterless constructors (the second argument is
			// true), whereas AndroidX requires a public empty constructor and throws
			// InstantiationException otherwise.
			var f = (Fragment)Activator.CreateInstance(type, true);
			if (args != null) f.Arguments = args;
			return f;
		}

		public Bundle Arguments { get; set; }
		public FragmentActivity Activity { get; private set; }
		public Context Context => Activity;
		public FragmentManager FragmentManager { get; private set; }
		public FragmentManager ParentFragmentManager => FragmentManager ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not associated with a fragment manager.");
		FragmentManager child;
		public FragmentManager ChildFragmentManager => child ??= new FragmentManager(Activity) { State = CurrentState };
		public virtual View View { get; private set; }
		public string Tag { get; internal set; }
		public int Id => ContainerId;
		public Android.Content.Res.Resources Resources => Activity?.Resources ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to a context.");
		public LayoutInflater LayoutInflater => LayoutInflater.From(Activity);
		public bool IsAdded => Activity != null && !IsRemoving;
		public bool IsRemoving { get; internal set; }
		public bool IsHidden { get; internal set; }
		public bool IsResumed => CurrentState == State.Resumed;
		public bool IsDetached => Activity == null;
		public bool IsVisible => IsAdded && !IsHidden && View != null && View.IsAttachedToWindow && View.Visibility == ViewStates.Visible;
		public Context RequireContext() => Context ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to a context.");
		public FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to an activity.");

		public virtual void OnAttach(Context context) { }
		public virtual void OnCreate(Bundle savedInstanceState) { }
		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
		public virtual void OnViewStateRestored(Bundle savedInstanceState) { }
		public virtual void OnStart() { }
		public virtual void OnResume() { }
		public virtual void OnPause() { }
		public virtual void OnStop() { }
		public virtual void OnSaveInstanceState(Bundle outState) { }
		public virtual void OnDestroyView() { }
		public virtual void OnDestroy() { }
		public virtual void OnDetach() { }
		public virtual void OnHiddenChanged(bool hidden) { }

		/// <summary>Moves the fragment up or down its lifecycle to the state given.</summary>
		internal virtual void MoveTo(State target, FragmentManager manager, ViewGroup container)
		{
			while (CurrentState < target)
				switch (CurrentState)
				{
					case State.Initial:
						FragmentManager = manager; Activity = manager.Host;
						// OnCreate and every later callback always get a null bundle here, so
						// saved state never comes back as it does when Android recreates a
						// fragment.
						OnAttach(Activity); OnCreate(null); CurrentState = State.Created; break;
					case State.Created:
						var view = OnCreateView(LayoutInflater, container, null);
						View = view;
						if (view != null)
						{
							if (IsHidden) view.Visibility = ViewStates.Gone;
							container?.AddView(view);
							OnViewCreated(view, null);
							// As on Android, only a fragment with a view (from OnCreateView) has its view state restored.
							OnViewStateRestored(null);
						}
						CurrentState = State.ViewCreated; break;
					case State.ViewCreated: OnStart(); CurrentState = State.Started; break;
					case State.Started: OnResume(); CurrentState = State.Resumed; break;
				}
			while (CurrentState > target)
				switch (CurrentState)
				{
					case State.Resumed: OnPause(); CurrentState = State.Started; break;
					case State.Started: OnStop(); CurrentState = State.ViewCreated; break;
					case State.ViewCreated:
						var old = View;
						OnDestroyView();
						(old?.Parent as ViewGroup)?.RemoveView(old);
						View = null; CurrentState = State.Created; break;
					case State.Created:
						OnDestroy(); OnDetach();
						Activity = null; FragmentManager = null; CurrentState = State.Initial; break;
				}
			// The child fragments follow their parent's lifecycle.
			child?.DispatchState(CurrentState);
		}
		internal void SaveState(Bundle outState) => OnSaveInstanceState(outState);
	}

	public class InstantiationException : Java.Lang.RuntimeException { public InstantiationException(string message) : base(message) { } }

	/// <summary>A fragment shown in its own dialog window over the activity; the dialog's content is the fragment's view.</summary>
	[Register("androidx/fragment/app/DialogFragment", DoNotGenerateAcw = true)]
	public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
	{
		public const int StyleNormal = 0, StyleNoTitle = 1, StyleNoFrame = 2, StyleNoInput = 3;
		public DialogFragment() { }
		protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public Dialog Dialog { get; protected set; }
		bool cancelable = true;
		/// <summary>Whether back cancels the dialog: the dialog's own flag, handed to it when it is made.</summary>
		public virtual bool Cancelable { get => cancelable; set { cancelable = value; Dialog?.SetCancelable(value); } }
		public bool ShowsDialog { get; set; } = true;
		public int Theme { get; private set; }
		/// <summary>
		/// The style argument is dropped and only the theme is kept; DialogFragment uses the style
		/// to remove the title, the frame or input.
		/// </summary>
		public void SetStyle(int style, int theme) => Theme = theme;

		public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();
		public void Dismiss() { if (FragmentManager != null) FragmentManager.BeginTransaction().Remove(this).Commit(); }
		/// <summary>
		/// This goes through Commit without allowing state loss, so it throws after the manager's
		/// state is saved, which dismissAllowingStateLoss in AndroidX avoids.
		/// </summary>
		public void DismissAllowingStateLoss() => Dismiss();
		public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(RequireContext());
		public virtual void OnCancel(IDialogInterface dialog) { }
		public virtual void OnDismiss(IDialogInterface dialog) { }

		internal override void MoveTo(State target, FragmentManager manager, ViewGroup container)
		{
			if (CurrentState < State.ViewCreated && target >= State.ViewCreated && ShowsDialog)
			{
				base.MoveTo(State.Created, manager, null);
				Dialog = OnCreateDialog(null);
				Dialog.Listener = this;
				Dialog.SetCancelable(Cancelable);
				base.MoveTo(target, manager, Dialog.Content);
				if (View != null && View.Parent == null) Dialog.Content.AddView(View);
				Dialog.Show();
				return;
			}
			if (target < State.ViewCreated && Dialog != null) { var d = Dialog; base.MoveTo(State.ViewCreated, manager, container); d.Dismiss(); }
			base.MoveTo(target, manager, container);
		}
		void IDialogInterfaceOnCancelListener.OnCancel(IDialogInterface dialog) { OnCancel(dialog); Dismiss(); }
		void IDialogInterfaceOnDismissListener.OnDismiss(IDialogInterface dialog) => OnDismiss(dialog);
	}

	/// <summary>Keeps the fragments of an activity (or parent fragment) and moves them with its lifecycle.</summary>
	public class FragmentManager : Java.Lang.Object
	{
		readonly List<Fragment> added = new();
		readonly List<FragmentTransaction> pending = new();
		readonly List<FragmentTransaction> backStack = new();
		internal Fragment.State State;
		internal FragmentActivity Host { get; }
		bool scheduled;
		internal FragmentManager(FragmentActivity host) { Host = host; }

		public IList<Fragment> Fragments => added.ToList();
		public int BackStackEntryCount => backStack.Count;
		public bool IsStateSaved { get; internal set; }
		public bool IsDestroyed => State == Fragment.State.Initial && Host?.IsDestroyed == true;
		public event EventHandler BackStackChanged;

		public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
		public Fragment FindFragmentByTag(string tag) => added.LastOrDefault(f => f.Tag == tag);
		public Fragment FindFragmentById(int id) => added.LastOrDefault(f => f.ContainerId == id);

		internal void Enqueue(FragmentTransaction t, bool allowStateLoss)
		{
			if (IsStateSaved && !allowStateLoss) throw new Java.Lang.IllegalStateException("Can not perform this action after onSaveInstanceState");
			pending.Add(t);
			if (scheduled) return;
			scheduled = true;
			new Handler(Looper.MainLooper).Post(() => ExecutePendingTransactions());
		}

		/// <summary>Runs the committed transactions now.</summary>
		public bool ExecutePendingTransactions()
		{
			scheduled = false;
			bool any = pending.Count > 0;
			while (pending.Count > 0) { var t = pending[0]; pending.RemoveAt(0); Run(t); }
			return any;
		}
		internal void Run(FragmentTransaction t)
		{
			foreach (var op in t.Ops) Apply(op);
			if (t.BackStackName != null || t.AddedToBackStack) { backStack.Add(t); BackStackChanged?.Invoke(this, EventArgs.Empty); }
		}
		void Apply(FragmentTransaction.Op op)
		{
			var f = op.Fragment;
			switch (op.Kind)
			{
				case FragmentTransaction.OpKind.Add:
					if (added.Contains(f)) throw new Java.Lang.IllegalStateException($"Fragment already added: {f}");
					f.ContainerId = op.ContainerId; if (op.Tag != null) f.Tag = op.Tag; f.IsRemoving = false;
					added.Add(f);
					f.MoveTo(State, this, Container(op.ContainerId));
					break;
				case FragmentTransaction.OpKind.Replace:
					foreach (var old in added.Where(x => x.ContainerId == op.ContainerId).ToList()) Apply(new FragmentTransaction.Op(FragmentTransaction.OpKind.Remove, old));
					Apply(op with { Kind = FragmentTransaction.OpKind.Add });
					break;
				case FragmentTransaction.OpKind.Remove:
					if (!added.Remove(f)) return;
					f.IsRemoving = true;
					f.MoveTo(Fragment.State.Initial, this, null);
					break;
				case FragmentTransaction.OpKind.Hide:
					if (f.IsHidden) return;
					f.IsHidden = true; if (f.View != null) f.View.Visibility = ViewStates.Gone; f.OnHiddenChanged(true);
					break;
				case FragmentTransaction.OpKind.Show:
					if (!f.IsHidden) return;
					f.IsHidden = false; if (f.View != null) f.View.Visibility = ViewStates.Visible; f.OnHiddenChanged(false);
					break;
			}
		}
		ViewGroup Container(int id) => id == 0 ? null : Host.FindViewById<ViewGroup>(id) ?? throw new Java.Lang.IllegalArgumentException($"No view found for id 0x{id:x} for fragment");

		/// <summary>The host's lifecycle moves every added fragment with it.</summary>
		internal void DispatchState(Fragment.State state)
		{
			State = state;
			if (state >= Fragment.State.Started) IsStateSaved = false;
			foreach (var f in added.ToList()) f.MoveTo(state, this, Container(f.ContainerId));
			if (state >= Fragment.State.ViewCreated) ExecutePendingTransactions();
		}
		/// <summary>
		/// Every fragment writes into the activity's single bundle here, so equal keys overwrite
		/// each other; AndroidX gives each fragment its own bundle.
		/// </summary>
		internal void SaveState(Bundle outState) { IsStateSaved = true; foreach (var f in added) f.SaveState(outState); }

		/// <summary>Pops the last back stack transaction (its operations undone), if any.</summary>
		public bool PopBackStackImmediate()
		{
			if (backStack.Count == 0) return false;
			var t = backStack[^1]; backStack.RemoveAt(backStack.Count - 1);
			foreach (var op in Enumerable.Reverse(t.Ops)) Apply(op.Inverse());
			BackStackChanged?.Invoke(this, EventArgs.Empty);
			return true;
		}
		public void PopBackStack() => new Handler(Looper.MainLooper).Post(() => PopBackStackImmediate());
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		internal enum OpKind { Add, Replace, Remove, Hide, Show }
		internal record Op(OpKind Kind, Fragment Fragment, int ContainerId = 0, string Tag = null)
		{
			public Op Inverse() => Kind switch { OpKind.Add => this with { Kind = OpKind.Remove }, OpKind.Remove => this with { Kind = OpKind.Add }, OpKind.Hide => this with { Kind = OpKind.Show }, OpKind.Show => this with { Kind = OpKind.Hide }, _ => this };
		}
		readonly FragmentManager manager;
		internal readonly List<Op> Ops = new();
		internal string BackStackName; internal bool AddedToBackStack;
		bool committed;
		internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

		public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);
		public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) { Ops.Add(new Op(OpKind.Add, fragment, containerViewId, tag)); return this; }
		public FragmentTransaction Add(Fragment fragment, string tag) { Ops.Add(new Op(OpKind.Add, fragment, 0, tag)); return this; }
		public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);
		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) { Ops.Add(new Op(OpKind.Replace, fragment, containerViewId, tag)); return this; }
		public FragmentTransaction Remove(Fragment fragment) { Ops.Add(new Op(OpKind.Remove, fragment)); return this; }
		public FragmentTransaction Hide(Fragment fragment) { Ops.Add(new Op(OpKind.Hide, fragment)); return this; }
		public FragmentTransaction Show(Fragment fragment) { Ops.Add(new Op(OpKind.Show, fragment)); return this; }
		/// <summary>The host plays no animations.</summary>
		public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
		public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;
		public FragmentTransaction SetReorderingAllowed(bool reorderingAllowed) => this;
		public FragmentTransaction AddToBackStack(string name) { AddedToBackStack = true; BackStackName = name; return this; }

		void Check() { if (committed) throw new Java.Lang.IllegalStateException("commit already called"); committed = true; }
		/// <summary>Queues the transaction on the main looper.</summary>
		public int Commit() { Check(); manager.Enqueue(this, false); return -1; }
		/// <summary>
		/// Always returns -1, even for a transaction added to the back stack, where AndroidX
		/// returns the back stack entry's id.
		/// </summary>
		public int CommitAllowingStateLoss() { Check(); manager.Enqueue(this, true); return -1; }
		/// <summary>
		/// This stub runs the transaction with no checks. AndroidX rejects commitNow on a
		/// transaction added to the back stack and throws once state is saved, which the
		/// allowing-state-loss variant avoids; here both variants are the same call.
		/// </summary>
		public void CommitNow() { Check(); manager.Run(this); }
		public void CommitNowAllowingStateLoss() => CommitNow();
	}

	/// <summary>An activity that hosts fragments: its lifecycle drives its fragment manager.</summary>
	[Register("androidx/fragment/app/FragmentActivity", DoNotGenerateAcw = true)]
	public class FragmentActivity : Android.App.Activity
	{
		public FragmentActivity() { SupportFragmentManager = new FragmentManager(this); }
		protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { SupportFragmentManager = new FragmentManager(this); }
		public FragmentManager SupportFragmentManager { get; }

		protected override void OnCreate(Bundle savedInstanceState) { base.OnCreate(savedInstanceState); SupportFragmentManager.State = Fragment.State.Created; }
		protected override void OnStart() { base.OnStart(); SupportFragmentManager.DispatchState(Fragment.State.Started); }
		protected override void OnPostResume() { base.OnPostResume(); OnResumeFragments(); }
		/// <summary>Resumes the fragments, after the activity itself resumed.</summary>
		protected virtual void OnResumeFragments() => SupportFragmentManager.DispatchState(Fragment.State.Resumed);
		protected override void OnPause() { SupportFragmentManager.DispatchState(Fragment.State.Started); base.OnPause(); }
		protected override void OnStop() { SupportFragmentManager.DispatchState(Fragment.State.ViewCreated); base.OnStop(); }
		protected override void OnDestroy() { SupportFragmentManager.DispatchState(Fragment.State.Initial); base.OnDestroy(); }
		protected override void OnSaveInstanceState(Bundle outState) { base.OnSaveInstanceState(outState); SupportFragmentManager.SaveState(outState); }
	}
}
