// Stand-in for AndroidX AppCompat (AppCompatActivity, ActionBar, Toolbar, ActionBarDrawerToggle), DrawerLayout and
// Core (GravityCompat, ViewCompat): the in-memory view tree's widgets with their state; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.Fragment.App;

namespace AndroidX.AppCompat.App
{
	[Register("androidx/appcompat/app/AppCompatActivity", DoNotGenerateAcw = true)]
	public class AppCompatActivity : FragmentActivity
	{
		public AppCompatActivity() { }
		protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public ActionBar SupportActionBar { get; private set; }
		/// <summary>The toolbar becomes the activity's action bar (null: none).</summary>
		public virtual void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar) => SupportActionBar = toolbar == null ? null : new ActionBar(toolbar);
	}

	/// <summary>The action bar played by a toolbar: its title and home button settings.</summary>
	public class ActionBar : Java.Lang.Object
	{
		internal ActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar) { Toolbar = toolbar; }
		internal AndroidX.AppCompat.Widget.Toolbar Toolbar { get; }
		public bool DisplayShowTitleEnabled { get; private set; } = true;
		public bool DisplayHomeAsUpEnabled { get; private set; }
		public void SetDisplayShowTitleEnabled(bool showTitle) => DisplayShowTitleEnabled = showTitle;
		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => DisplayHomeAsUpEnabled = showHomeAsUp;
		public string Title { get => Toolbar.Title; set => Toolbar.Title = value; }
	}

	/// <summary>Ties a drawer to the action bar's home button: it follows the drawer's open state.</summary>
	public class ActionBarDrawerToggle : Java.Lang.Object, AndroidX.DrawerLayout.Widget.DrawerLayout.IDrawerListener
	{
		readonly AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout;
		public ActionBarDrawerToggle(Android.App.Activity activity, AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes) { this.drawerLayout = drawerLayout; }
		public bool DrawerIndicatorEnabled { get; set; } = true;
		/// <summary>The indicator's position: 1 while the drawer is open, 0 while closed.</summary>
		public float Position { get; private set; }
		public void SyncState() => Position = drawerLayout != null && drawerLayout.IsDrawerOpen(AndroidX.Core.View.GravityCompat.Start) ? 1 : 0;
		public virtual void OnDrawerOpened(View drawerView) => Position = 1;
		public virtual void OnDrawerClosed(View drawerView) => Position = 0;
		public virtual void OnDrawerSlide(View drawerView, float slideOffset) => Position = slideOffset;
		public virtual void OnDrawerStateChanged(int newState) { }
	}
}

namespace AndroidX.AppCompat.Widget
{
	[Register("androidx/appcompat/widget/Toolbar", DoNotGenerateAcw = true)]
	public class Toolbar : Android.Views.ViewGroup
	{
		public Toolbar(Context context) : base(context) { }
		public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public IMenu Menu { get; } = new Android.Views.Menu();
		public string Title { get; set; }
	}
}

namespace AndroidX.Core.View
{
	public static class GravityCompat
	{
		public const int Start = 8388611;
		public const int End = 8388613;
	}
}

namespace AndroidX.DrawerLayout.Widget
{
	/// <summary>A layout whose children with layout_gravity start or end are drawers, open or closed; the first other child is the content.</summary>
	[Register("androidx/drawerlayout/widget/DrawerLayout", DoNotGenerateAcw = true)]
	public class DrawerLayout : Android.Views.ViewGroup
	{
		public const int LockModeUnlocked = 0, LockModeLockedClosed = 1, LockModeLockedOpen = 2;
		readonly List<IDrawerListener> listeners = new();
		readonly HashSet<View> open = new();
		public DrawerLayout(Context context) : base(context) { }
		public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public DrawerLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected DrawerLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public int LockMode { get; private set; }
		public void SetDrawerLockMode(int lockMode)
		{
			// Locked open opens only the start drawer here, whereas DrawerLayout applies the mode
			// to both sides and opens the end drawer as well.
			LockMode = lockMode;
			if (lockMode == LockModeLockedClosed) CloseDrawers();
			else if (lockMode == LockModeLockedOpen && FindDrawer(AndroidX.Core.View.GravityCompat.Start) is { } d) Open(d);
		}
		public void AddDrawerListener(IDrawerListener listener) { if (listener != null) listeners.Add(listener); }
		public void RemoveDrawerListener(IDrawerListener listener) => listeners.Remove(listener);
		public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;
		public event EventHandler<DrawerClosedEventArgs> DrawerClosed;

		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
		View FindDrawer(int gravity)
		{
			// Matching is by bits only, so a child declared with left gravity is not found for
			// GravityCompat.Start; DrawerLayout resolves start against the layout direction.
			for (int i = 0; i < ChildCount; i++)
				if (GetChildAt(i) is { LayoutParameters: LayoutParams { Gravity: var g } } c && (g & gravity) == gravity && g != 0) return c;
			return null;
		}
		public bool IsDrawerOpen(int drawerGravity) => FindDrawer(drawerGravity) is { } d && open.Contains(d);
		public bool IsDrawerOpen(View drawer) => open.Contains(drawer);
		public void OpenDrawer(int gravity) { if (FindDrawer(gravity) is { } d) Open(d); else throw new Java.Lang.IllegalArgumentException($"No drawer view found with gravity {gravity}"); }
		/// <summary>
		/// Any view is accepted here, whereas DrawerLayout throws IllegalArgumentException for a
		/// view that is not a drawer.
		/// </summary>
		public void OpenDrawer(View drawerView) => Open(drawerView);
		public void CloseDrawer(int gravity) { if (FindDrawer(gravity) is { } d) Close(d); }
		public void CloseDrawer(View drawerView) => Close(drawerView);
		public void CloseDrawers() { foreach (var d in new List<View>(open)) Close(d); }
		void Open(View d)
		{
			if (!open.Add(d)) return;
			// Listeners get one slide to 1 and the opened call at once, and never
			// OnDrawerStateChanged; DrawerLayout animates through intermediate offsets and reports
			// state changes.
			foreach (var l in listeners.ToArray()) { l.OnDrawerSlide(d, 1); l.OnDrawerOpened(d); }
			DrawerOpened?.Invoke(this, new DrawerOpenedEventArgs(d));
		}
		void Close(View d)
		{
			if (!open.Remove(d)) return;
			foreach (var l in listeners.ToArray()) { l.OnDrawerSlide(d, 0); l.OnDrawerClosed(d); }
			DrawerClosed?.Invoke(this, new DrawerClosedEventArgs(d));
		}

		public interface IDrawerListener : IJavaObject
		{
			void OnDrawerClosed(View drawerView);
			void OnDrawerOpened(View drawerView);
			void OnDrawerSlide(View drawerView, float slideOffset);
			void OnDrawerStateChanged(int newState);
		}
		public class DrawerOpenedEventArgs : EventArgs { public DrawerOpenedEventArgs(View drawerView) { DrawerView = drawerView; } public View DrawerView { get; } }
		public class DrawerClosedEventArgs : EventArgs { public DrawerClosedEventArgs(View drawerView) { DrawerView = drawerView; } public View DrawerView { get; } }
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { Gravity = Android.Widget.FrameLayout.LayoutParams.ParseGravity(attrs?.GetAttributeValue("http://schemas.android.com/apk/res/android", "layout_gravity")); }
			public int Gravity { get; set; }
		}
	}
}
