// Stand-in for AndroidX AppCompat's AlertDialog and its Builder: a dialog window whose view tree holds the title,
// message, items, custom view and buttons; a button click runs its handler and dismisses the dialog.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
	public class AlertDialog : Android.App.Dialog
	{
		internal readonly LinearLayout Panel;
		protected internal AlertDialog(Context context) : base(context) { Panel = new LinearLayout(context) { Orientation = Orientation.Vertical }; SetContentView(Panel); }
		/// <summary>
		/// Any code other than positive or negative selects the neutral slot here, whereas
		/// AppCompat's GetButton returns null for an unknown code.
		/// </summary>
		public Button GetButton(int whichButton) => buttons[whichButton == (int)DialogButtonType.Positive ? 0 : whichButton == (int)DialogButtonType.Negative ? 1 : 2];
		internal readonly Button[] buttons = new Button[3];
		/// <summary>The list of a multiple-choice dialog: it holds the rows' check states (the rows themselves are check boxes in the panel).</summary>
		public ListView ListView { get; private set; }

		public class Builder : Java.Lang.Object
		{
			readonly Context context;
			string title, message; View view; bool cancelable = true;
			string[] items; bool[] checkedItems;
			EventHandler<DialogClickEventArgs> itemClick; EventHandler<DialogMultiChoiceClickEventArgs> multiClick; EventHandler cancel;
			readonly (string text, EventHandler<DialogClickEventArgs> handler)[] buttons = new (string, EventHandler<DialogClickEventArgs>)[3];
			public Builder(Context context) { this.context = context; }
			public Context Context => context;
			public virtual Builder SetTitle(string value) { title = value; return this; }
			public virtual Builder SetMessage(string value) { message = value; return this; }
			public virtual Builder SetView(View value) { view = value; return this; }
			public virtual Builder SetCancelable(bool value) { cancelable = value; return this; }
			public virtual Builder SetItems(string[] value, EventHandler<DialogClickEventArgs> handler) { items = value; itemClick = handler; return this; }
			public virtual Builder SetMultiChoiceItems(string[] value, bool[] isChecked, EventHandler<DialogMultiChoiceClickEventArgs> handler) { items = value; checkedItems = isChecked; multiClick = handler; return this; }
			public virtual Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons[0] = (text, handler); return this; }
			public virtual Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons[1] = (text, handler); return this; }
			public virtual Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons[2] = (text, handler); return this; }
			public virtual Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { cancel = (s, e) => listener.OnCancel((IDialogInterface)s); return this; }

			/// <summary>The dialog with a view for each part given.</summary>
			public virtual AlertDialog Create()
			{
				var d = new AlertDialog(context);
				d.SetCancelable(cancelable);
				if (cancel != null) d.CancelEvent += cancel;
				if (title != null) d.Panel.AddView(new TextView(context) { Text = title });
				if (message != null) d.Panel.AddView(new TextView(context) { Text = message });
				for (int i = 0; items != null && i < items.Length; i++)
				{
					int which = i;
					if (checkedItems != null)
					{
						var box = new CheckBox(context, null) { Text = items[i], Checked = checkedItems[i] };
						d.ListView ??= new ListView(context) { ChoiceMode = ChoiceMode.Multiple };
						d.ListView.SetItemChecked(which, checkedItems[i]);
						box.CheckedChange += (s, e) => { d.ListView.SetItemChecked(which, e.IsChecked); multiClick?.Invoke(d, new DialogMultiChoiceClickEventArgs(which, e.IsChecked)); };
						d.Panel.AddView(box);
					}
					else
					{
						var row = new TextView(context) { Text = items[i] };
						// Clicking a row always dismisses the dialog, even for rows from
						// SetSingleChoiceItems; AppCompat keeps a single-choice dialog open after
						// a click.
						row.Click += (s, e) => { itemClick?.Invoke(d, new DialogClickEventArgs(which)); d.Dismiss(); };
						d.Panel.AddView(row);
					}
				}
				// A custom view that already has a parent is detached from it first here;
				// AppCompat adds it as given, which Android rejects with an IllegalStateException.
				if (view != null) { (view.Parent as ViewGroup)?.RemoveView(view); d.Panel.AddView(view); }
				int[] codes = { (int)DialogButtonType.Positive, (int)DialogButtonType.Negative, (int)DialogButtonType.Neutral };
				for (int i = 0; i < 3; i++)
				{
					if (buttons[i].text == null) continue;
					var (text, handler) = buttons[i]; int code = codes[i];
					var b = d.buttons[i] = new Button(context) { Text = text };
					b.Click += (s, e) => { handler?.Invoke(d, new DialogClickEventArgs(code)); d.Dismiss(); };
					d.Panel.AddView(b);
				}
				return d;
			}
			public virtual AlertDialog Show() { var d = Create(); d.Show(); return d; }
			/// <summary>Rows like SetItems (the checked one is not drawn apart here).</summary>
			public virtual Builder SetSingleChoiceItems(string[] value, int checkedItem, EventHandler<DialogClickEventArgs> handler) { items = value; itemClick = handler; return this; }
		}
	}
}
