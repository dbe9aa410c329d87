// Stand-in for Google's Material Components for Android: the text field and tab classes the app uses.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.TextField
{
	/// <summary>A frame around one EditText: the first EditText added becomes its field.</summary>
	[Register("com/google/android/material/textfield/TextInputLayout", DoNotGenerateAcw = true)]
	public class TextInputLayout : LinearLayout
	{
		public TextInputLayout(Context context) : base(context) { }
		public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public TextInputLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected TextInputLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public EditText EditText { get; private set; }
		public string Hint { get; set; }
		public virtual Java.Lang.ICharSequence HintFormatted { get => Hint == null ? null : new Java.Lang.String(Hint); set => Hint = value?.ToString(); }
		public bool HintEnabled { get; set; } = true;
		public string HelperText { get; set; }
		/// <summary>Setting an error turns the error display on; null clears it.</summary>
		public string Error { get => error; set { error = value; if (value != null) ErrorEnabled = true; ShowError(); } }
		string error;
		public virtual bool ErrorEnabled { get => errorEnabled; set { errorEnabled = value; if (!value) error = null; ShowError(); } }
		bool errorEnabled;
		global::Android.Widget.TextView errorView;
		/// <summary>The error shows as a text under the field while it is enabled, as on Android.</summary>
		void ShowError()
		{
			var shown = errorEnabled && !string.IsNullOrEmpty(error);
			if (shown && errorView == null) AddView(errorView = new global::Android.Widget.TextView(Context));
			if (errorView == null) return;
			errorView.Text = shown ? error : "";
			errorView.Visibility = shown ? ViewStates.Visible : ViewStates.Gone;
		}
		/// <summary>
		/// The icons, tints and box colour below are only stored; nothing draws them, unlike
		/// Material, which shows them on the field.
		/// </summary>
		public global::Android.Graphics.Drawables.Drawable EndIconDrawable { get; set; }
		public global::Android.Graphics.Drawables.Drawable StartIconDrawable { get; private set; }
		public void SetStartIconDrawable(global::Android.Graphics.Drawables.Drawable icon) => StartIconDrawable = icon;
		public void SetStartIconDrawable(int resId) => StartIconDrawable = resId == 0 ? null : Context.GetDrawable(resId);
		public global::Android.Content.Res.ColorStateList StartIconTintList { get; private set; }
		public void SetStartIconTintList(global::Android.Content.Res.ColorStateList tint) => StartIconTintList = tint;
		public global::Android.Content.Res.ColorStateList BoxBackgroundColorStateList { get; private set; }
		public void SetBoxBackgroundColorStateList(global::Android.Content.Res.ColorStateList list) => BoxBackgroundColorStateList = list;
		View.IOnClickListener endIconClick, errorIconClick;
		public void SetEndIconOnClickListener(View.IOnClickListener listener) => endIconClick = listener;
		public void SetErrorIconOnClickListener(View.IOnClickListener listener) => errorIconClick = listener;
		/// <summary>A tap on the end icon (the error icon while an error shows).</summary>
		public bool PerformEndIconClick() { var l = Error != null && errorIconClick != null ? errorIconClick : endIconClick; l?.OnClick(this); return l != null; }
		public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
		{
			base.AddView(child, index, @params);
			// A second EditText stays a plain child here, where Material throws, as a layout takes
			// only one.
			if (EditText == null && child is EditText e) EditText = e;
		}
		/// <summary>The hint colours while the field is not focused.</summary>
		public global::Android.Content.Res.ColorStateList DefaultHintTextColor { get; set; }
		/// <summary>The hint colours while the field is focused.</summary>
		public global::Android.Content.Res.ColorStateList HintTextColor { get; set; }
		public int ErrorTextAppearance { get; private set; }
		public void SetErrorTextAppearance(int resId) => ErrorTextAppearance = resId;
	}

}

namespace Google.Android.Material.Tabs
{
	[Register("com/google/android/material/tabs/TabLayout", DoNotGenerateAcw = true)]
	public class TabLayout : HorizontalScrollView
	{
		public TabLayout(Context context) : base(context) { }
		public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected TabLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		readonly System.Collections.Generic.List<Tab> tabs = new();
		public int TabCount => tabs.Count;
		public Tab GetTabAt(int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;
		public Tab NewTab() => new Tab { View = new TabView(Context) };
		/// <summary>
		/// The tab is only listed: its view is not added and no tab is selected, unlike Material,
		/// which shows it and selects the first tab added.
		/// </summary>
		public void AddTab(Tab tab) { tabs.Add(tab); tab.Position = tabs.Count - 1; }
		public void RemoveAllTabs() => tabs.Clear();

		public class Tab : Java.Lang.Object
		{
			public TabView View { get; internal set; }
			public int Position { get; internal set; } = -1;
			public string Text { get; set; }
			public Tab SetText(string text) { Text = text; return this; }
		}

		public sealed class TabView : LinearLayout
		{
			public TabView(Context context) : base(context) { }
		}
	}

	/// <summary>Keeps a tab layout's tabs in step with a pager: one tab per page, each configured by the strategy.</summary>
	public sealed class TabLayoutMediator : Java.Lang.Object
	{
		readonly TabLayout tabLayout; readonly AndroidX.ViewPager2.Widget.ViewPager2 viewPager; readonly ITabConfigurationStrategy strategy;
		public TabLayoutMediator(TabLayout tabLayout, AndroidX.ViewPager2.Widget.ViewPager2 viewPager, ITabConfigurationStrategy tabConfigurationStrategy)
		{ this.tabLayout = tabLayout; this.viewPager = viewPager; strategy = tabConfigurationStrategy; }
		public bool IsAttached { get; private set; }
		public void Attach()
		{
			if (IsAttached) throw new Java.Lang.IllegalStateException("TabLayoutMediator is already attached");
			if (viewPager.Adapter == null) throw new Java.Lang.IllegalStateException("TabLayoutMediator attached before ViewPager2 has an adapter");
			IsAttached = true;
			tabLayout.RemoveAllTabs();
			// Tabs are built once here; later adapter changes and page swipes are not followed,
			// unlike Material's mediator, which keeps them in step.
			for (int i = 0; i < viewPager.Adapter.ItemCount; i++) { var tab = tabLayout.NewTab(); strategy.OnConfigureTab(tab, i); tabLayout.AddTab(tab); }
		}
		public interface ITabConfigurationStrategy : IJavaObject { void OnConfigureTab(TabLayout.Tab tab, int position); }
	}
}
