// Stand-in for Google's Material Components date and time pickers (Google.Android.Material.DatePicker/TimePicker):
// a dialog fragment with a title and OK/Cancel buttons; OK hands the chosen value to the positive listeners.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using WButton = Android.Widget.Button;

namespace Google.Android.Material.DatePicker
{
	public interface IMaterialPickerOnPositiveButtonClickListener : global::Android.Runtime.IJavaObject { void OnPositiveButtonClick(Java.Lang.Object selection); }

	/// <summary>Base of both pickers: the buttons and the listeners.</summary>
	public abstract class PickerDialogFragment : DialogFragment
	{
		internal string Title, PositiveText, NegativeText;
		readonly List<View.IOnClickListener> negative = new();
		readonly List<IDialogInterfaceOnCancelListener> cancel = new();
		readonly List<IDialogInterfaceOnDismissListener> dismiss = new();
		public WButton PositiveButton { get; private set; }
		public WButton NegativeButton { get; private set; }
		public bool AddOnNegativeButtonClickListener(View.IOnClickListener l) { negative.Add(l); return true; }
		public bool AddOnCancelListener(IDialogInterfaceOnCancelListener l) { cancel.Add(l); return true; }
		public bool AddOnDismissListener(IDialogInterfaceOnDismissListener l) { dismiss.Add(l); return true; }
		protected abstract void OnPositive(WButton button);

		/// <summary>
		/// Only a title and two buttons are built; there is no calendar or clock to change the
		/// selection, unlike Material's pickers.
		/// </summary>
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var context = RequireContext();
			var root = new LinearLayout(context) { Orientation = Orientation.Vertical };
			root.AddView(new global::Android.Widget.TextView(context) { Text = Title });
			// With no text set, the buttons stay blank here, where Material falls back to its own
			// OK and Cancel labels.
			PositiveButton = new WButton(context) { Text = PositiveText?.ToUpper() };
			NegativeButton = new WButton(context) { Text = NegativeText?.ToUpper() };
			PositiveButton.Click += (s, e) => { OnPositive(PositiveButton); Dismiss(); };
			NegativeButton.Click += (s, e) => { foreach (var l in negative.ToArray()) l.OnClick(NegativeButton); Dismiss(); };
			root.AddView(PositiveButton); root.AddView(NegativeButton);
			return root;
		}

		public override void OnCancel(IDialogInterface dialog) { foreach (var l in cancel.ToArray()) l.OnCancel(dialog); }
		public override void OnDismiss(IDialogInterface dialog) { foreach (var l in dismiss.ToArray()) l.OnDismiss(dialog); }
	}

	/// <summary>Date picker; the selection is milliseconds since 1970 (UTC), as on Android.</summary>
	public sealed class MaterialDatePicker : PickerDialogFragment
	{
		readonly List<IMaterialPickerOnPositiveButtonClickListener> positive = new();
		public Java.Lang.Object Selection { get; set; }
		public bool AddOnPositiveButtonClickListener(IMaterialPickerOnPositiveButtonClickListener l) { positive.Add(l); return true; }
		protected override void OnPositive(WButton button) { foreach (var l in positive.ToArray()) l.OnPositiveButtonClick(Selection); }

		public sealed class Builder
		{
			readonly MaterialDatePicker picker = new();
			public static Builder DatePicker() => new();
			public Builder SetTitleText(string text) { picker.Title = text; return this; }
			public Builder SetPositiveButtonText(string text) { picker.PositiveText = text; return this; }
			public Builder SetNegativeButtonText(string text) { picker.NegativeText = text; return this; }
			public Builder SetSelection(Java.Lang.Object selection) { picker.Selection = selection; return this; }
			/// <summary>
			/// Each Build returns the same picker, so later setter calls still change it; Material
			/// builds a new picker every time.
			/// </summary>
			public MaterialDatePicker Build() => picker;
		}
	}
}

namespace Google.Android.Material.TimePicker
{
	/// <summary>Time picker (24-hour clock); OK reports to the positive click listeners.</summary>
	public sealed class MaterialTimePicker : Google.Android.Material.DatePicker.PickerDialogFragment
	{
		readonly List<View.IOnClickListener> positive = new();
		public int Hour { get; set; }
		public int Minute { get; set; }
		public bool AddOnPositiveButtonClickListener(View.IOnClickListener l) { positive.Add(l); return true; }
		protected override void OnPositive(WButton button) { foreach (var l in positive.ToArray()) l.OnClick(button); }

		public sealed class Builder
		{
			readonly MaterialTimePicker picker = new();
			public Builder SetTitleText(string text) { picker.Title = text; return this; }
			public Builder SetPositiveButtonText(string text) { picker.PositiveText = text; return this; }
			public Builder SetNegativeButtonText(string text) { picker.NegativeText = text; return this; }
			public Builder SetHour(int hour) { picker.Hour = hour; return this; }
			public Builder SetMinute(int minute) { picker.Minute = minute; return this; }
			public MaterialTimePicker Build() => picker;
		}
	}
}
