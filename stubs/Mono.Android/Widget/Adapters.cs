// Stand-in for Mono.Android's adapter views (BaseAdapter, AdapterView, ListView, ListPopupWindow): a list shows one view
// per adapter item, got from the adapter's GetView and rebuilt when the adapter says its data changed; a popup list is a
// window over the activity while shown.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Database
{
	/// <summary>Rows returned by a content query.</summary>
	public interface ICursor : IJavaObject
	{
		int Count { get; }
		int GetColumnIndex(string columnName);
		bool MoveToFirst();
		bool MoveToNext();
		string GetString(int columnIndex);
		void Close();
	}

	public abstract class DataSetObserver : Java.Lang.Object
	{
		public virtual void OnChanged() { }
		public virtual void OnInvalidated() { }
	}
}

namespace Android.Widget
{
	public interface IAdapter : IJavaObject { int Count { get; } View GetView(int position, View convertView, ViewGroup parent); void RegisterDataSetObserver(DataSetObserver observer); void UnregisterDataSetObserver(DataSetObserver observer); }
	public interface IListAdapter : IAdapter { }
	public interface ISpinnerAdapter : IAdapter { View GetDropDownView(int position, View convertView, ViewGroup parent); }

	[Register("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		readonly List<DataSetObserver> observers = new();
		protected BaseAdapter() { }
		protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
		public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
		public virtual int GetItemViewType(int position) => 0;
		public virtual int ViewTypeCount => 1;
		public virtual bool HasStableIds => false;
		public bool IsEmpty => Count == 0;
		public void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);
		public void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);
		public virtual void NotifyDataSetChanged() { foreach (var o in observers.ToArray()) o.OnChanged(); }
		public virtual void NotifyDataSetInvalidated() { foreach (var o in observers.ToArray()) o.OnInvalidated(); }
	}

	/// <summary>A view group whose children are its adapter's item views.</summary>
	public abstract class AdapterView : ViewGroup
	{
		public const int InvalidPosition = -1;
		IAdapter adapter;
		readonly Observer observer;
		protected AdapterView(Context context) : base(context) { observer = new Observer(this); }
		protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { observer = new Observer(this); }
		protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { observer = new Observer(this); }
		public IAdapter RawAdapter
		{
			get => adapter;
			set { adapter?.UnregisterDataSetObserver(observer); adapter = value; adapter?.RegisterDataSetObserver(observer); Populate(); }
		}
		public int Count => adapter?.Count ?? 0;
		/// <summary>The position of the item whose view holds that view, else InvalidPosition.</summary>
		public int GetPositionForView(View view)
		{
			for (var v = view; v != null; v = v.Parent as View)
				if (v.Parent == this) return IndexOfChild(v);
			return InvalidPosition;
		}
		public int SelectedItemPosition { get; private set; } = InvalidPosition;
		public virtual void SetSelection(int position) => SelectedItemPosition = position;
		public event EventHandler<ItemClickEventArgs> ItemClick;
		/// <summary>A tap on the item at that position.</summary>
		public bool PerformItemClick(View view, int position, long id)
		{
			if (ItemClick == null) return false;
			ItemClick(this, new ItemClickEventArgs(this, view, position, id));
			return true;
		}
		void Populate()
		{
			var old = new List<View>();
			for (int i = 0; i < ChildCount; i++) old.Add(GetChildAt(i));
			RemoveAllViews();
			for (int i = 0; i < Count; i++)
			{
				// Android builds views only for the visible rows and passes a recycled view only
				// of the same item view type; here every item gets a view, and the old child at
				// the same index is passed whatever its type.
				var v = adapter.GetView(i, i < old.Count ? old[i] : null, this);
				(v.Parent as ViewGroup)?.RemoveView(v);
				// The id passed is the position, while Android passes the adapter's GetItemId for
				// that row.
				int position = i; v.Click += (s, e) => PerformItemClick(v, position, position);
				AddView(v);
			}
		}
		sealed class Observer : DataSetObserver
		{
			readonly AdapterView owner;
			public Observer(AdapterView owner) { this.owner = owner; }
			public override void OnChanged() => owner.Populate();
			public override void OnInvalidated() => owner.Populate();
		}
		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
		}
	}

	[Register("android/widget/ListView", DoNotGenerateAcw = true)]
	public class ListView : AdapterView
	{
		public ListView(Context context) : base(context) { }
		public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public IListAdapter Adapter { get => (IListAdapter)RawAdapter; set => RawAdapter = value; }
		public ChoiceMode ChoiceMode { get; set; }
		readonly System.Collections.Generic.HashSet<int> checkedPositions = new System.Collections.Generic.HashSet<int>();
		/// <summary>The check state of a row of a multiple-choice list.</summary>
		public virtual void SetItemChecked(int position, bool value) { if (value) checkedPositions.Add(position); else checkedPositions.Remove(position); }
		/// <summary>
		/// Checks are kept whatever ChoiceMode is, and single-choice mode does not clear the other
		/// rows, while Android ignores checks when there is no choice mode and keeps one checked
		/// row in single mode.
		/// </summary>
		public virtual bool IsItemChecked(int position) => checkedPositions.Contains(position);
	}
	public enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }
	public enum ListPopupWindowInputMethodMode { FromFocusable = 0, Needed = 1, NotNeeded = 2 }

	/// <summary>A list shown in a popup window anchored to a view; a tap on an item reaches ItemClick.</summary>
	public class ListPopupWindow : Java.Lang.Object
	{
		public const int PositionPromptAbove = 0, PositionPromptBelow = 1;
		public const int PromptPositionAbove = PositionPromptAbove, PromptPositionBelow = PositionPromptBelow;
		readonly Android.App.Dialog window;
		IListAdapter adapter;
		public ListPopupWindow(Context context) : this(context, null) { }
		public ListPopupWindow(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
		public ListPopupWindow(Context context, IAttributeSet attrs, int defStyleAttr) { window = new Android.App.Dialog(context); window.DismissEvent += (s, e) => DismissEvent?.Invoke(this, EventArgs.Empty); }
		public View AnchorView { get; set; }
		public int Width { get; set; } = ViewGroup.LayoutParams.WrapContent;
		public int Height { get; set; } = ViewGroup.LayoutParams.WrapContent;
		public int HorizontalOffset { get; set; }
		public int VerticalOffset { get; set; }
		public int PromptPosition { get; set; }
		public bool Modal { get; set; }
		public ListPopupWindowInputMethodMode InputMethodMode { get; set; }
		public Android.Graphics.Drawables.Drawable Background { get; private set; }
		public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable d) => Background = d;
		public void SetAdapter(IListAdapter value) { adapter = value; if (ListView != null) ListView.Adapter = value; }
		public bool IsShowing => window.IsShowing;
		/// <summary>The list while shown, else null.</summary>
		public ListView ListView { get; private set; }
		public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
		public event EventHandler DismissEvent;
		public void Show()
		{
			if (IsShowing) return;
			// AnchorView, Width, Height and the offsets do not place the list here, while Android
			// positions the popup next to the anchor with them.
			ListView = new ListView(window.Context) { Adapter = adapter };
			ListView.ItemClick += (s, e) => ItemClick?.Invoke(this, e);
			if (selection >= 0) ListView.SetSelection(selection);
			window.SetContentView(ListView);
			window.Show();
		}
		int selection = -1;
		public void SetSelection(int position) { selection = position; ListView?.SetSelection(position); }
		public void Dismiss() { window.Dismiss(); ListView = null; }
		public void PostShow() => new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(Show);
	}
}
