// Stand-in for AndroidX RecyclerView (RecyclerView, Adapter, ViewHolder, LayoutManager, LinearLayoutManager,
// StaggeredGridLayoutManager): on a layout pass after the adapter changed, the layout manager lays out one view holder per
// adapter position (every position: there is no screen to scroll past), reusing holders of the same view type.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
	[Register("androidx/recyclerview/widget/RecyclerView", DoNotGenerateAcw = true)]
	public class RecyclerView : ViewGroup
	{
		public const int ScrollStateIdle = 0, ScrollStateDragging = 1, ScrollStateSettling = 2;
		public const int NoPosition = -1;
		public const long NoId = -1;
		int mTouchSlop = 8;
		Adapter adapter;
		LayoutManager layout;
		bool dataChanged;
		readonly List<ViewHolder> holders = new();
		readonly Dictionary<int, Stack<ViewHolder>> pool = new();

		public RecyclerView(Context context) : base(context) { }
		public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public RecyclerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		/// <summary>Scrolls settle at once here, so the list is idle between calls.</summary>
		public int ScrollState { get; private set; }
		public void StopScroll() => ScrollState = ScrollStateIdle;
		int position;
		/// <summary>
		/// Only stores the position: no view moves, whereas RecyclerView hands the scroll to its
		/// layout manager.
		/// </summary>
		public virtual void ScrollToPosition(int position) { this.position = position; ScrollState = ScrollStateIdle; }
		public virtual void SmoothScrollToPosition(int position) => ScrollToPosition(position);
		/// <summary>
		/// Always 0 here, since nothing scrolls.
		/// </summary>
		public int ComputeVerticalScrollOffset() => 0;
		public ItemAnimator GetItemAnimator() => Animator;
		public void SetItemAnimator(ItemAnimator animator) => Animator = animator;
		ItemAnimator Animator = new DefaultItemAnimator();
		public bool HasFixedSize { get; private set; }
		public void SetHasFixedSize(bool hasFixedSize) => HasFixedSize = hasFixedSize;

		public Adapter GetAdapter() => adapter;
		public virtual void SetAdapter(Adapter value)
		{
			if (adapter == value) return;
			RecycleAll(true);
			adapter?.Detach(this);
			adapter = value;
			adapter?.Attach(this);
			MarkDataChanged();
		}
		public LayoutManager GetLayoutManager() => layout;
		public virtual void SetLayoutManager(LayoutManager value)
		{
			if (layout == value) return;
			RecycleAll(false);
			layout = value;
			if (layout != null) layout.RecyclerView = this;
			MarkDataChanged();
		}

		internal void MarkDataChanged() { dataChanged = true; RequestLayout(); }
		internal int ItemCountForLayout => adapter?.ItemCount ?? 0;

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			if (dataChanged && layout != null && adapter != null) { dataChanged = false; layout.OnLayoutChildren(new Recycler(this), new State(adapter.ItemCount)); }
			base.OnLayout(changed, l, t, r, b);
		}

		/// <summary>Lays out a holder for every adapter position, bound to it; holders left over go back to the pool. A change the
		/// adapter notifies meanwhile ends the pass: the next one lays the list out from the notified state.</summary>
		internal void Fill()
		{
			RecycleAll(false);
			int count = adapter.ItemCount;
			for (int i = 0; i < count && !dataChanged; i++)
			{
				var type = adapter.GetItemViewType(i);
				var holder = pool.TryGetValue(type, out var stack) && stack.Count > 0 ? stack.Pop() : adapter.CreateViewHolder(this, type);
				holder.Position = i; holder.ItemViewType = type; holder.Owner = this;
				adapter.OnBindViewHolder(holder, i);
				holders.Add(holder);
				if (holder.ItemView.Parent is ViewGroup p && p != this) p.RemoveView(holder.ItemView);
				AddView(holder.ItemView);
				if (IsAttachedToWindow) adapter.OnViewAttachedToWindow(holder);
			}
		}
		void RecycleAll(bool dropPool)
		{
			foreach (var h in holders)
			{
				if (IsAttachedToWindow) adapter?.OnViewDetachedFromWindow(h);
				RemoveView(h.ItemView);
				adapter?.OnViewRecycled(h);
				h.Position = NoPosition;
				if (!pool.TryGetValue(h.ItemViewType, out var s)) pool[h.ItemViewType] = s = new Stack<ViewHolder>();
				s.Push(h);
			}
			holders.Clear();
			if (dropPool) pool.Clear();
		}

		public ViewHolder FindViewHolderForAdapterPosition(int position) => holders.FirstOrDefault(h => h.Position == position);
		public ViewHolder GetChildViewHolder(View child) => holders.FirstOrDefault(h => h.ItemView == child);
		public int GetChildAdapterPosition(View child) => GetChildViewHolder(child)?.Position ?? NoPosition;

		[Register("androidx/recyclerview/widget/RecyclerView$Adapter", DoNotGenerateAcw = true)]
		public abstract class Adapter : Java.Lang.Object
		{
			readonly List<RecyclerView> views = new();
			protected Adapter() { }
			protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
			internal void Attach(RecyclerView v) { views.Add(v); OnAttachedToRecyclerView(v); }
			internal void Detach(RecyclerView v) { views.Remove(v); OnDetachedFromRecyclerView(v); }

			public abstract int ItemCount { get; }
			public virtual int GetItemViewType(int position) => 0;
			public virtual long GetItemId(int position) => NoId;
			public bool HasStableIds { get; set; }
			public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
			public abstract void OnBindViewHolder(ViewHolder holder, int position);
			public virtual void OnViewRecycled(Java.Lang.Object holder) { }
			public virtual void OnViewAttachedToWindow(Java.Lang.Object holder) { }
			public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder) { }
			public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView) { }
			public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView) { }
			internal ViewHolder CreateViewHolder(ViewGroup parent, int viewType)
			{
				var h = OnCreateViewHolder(parent, viewType) ?? throw new Java.Lang.IllegalStateException("onCreateViewHolder returned null");
				if (h.ItemView.Parent != null) throw new Java.Lang.IllegalStateException("ViewHolder views must not be attached when created. Ensure that you are not passing 'true' to the attachToRoot parameter of LayoutInflater.inflate(..., boolean attachToRoot)");
				return h;
			}

			/// <summary>Any change lays the lists out again on their next layout pass.</summary>
			void Changed() { foreach (var v in views) v.MarkDataChanged(); }
			public void NotifyDataSetChanged() => Changed();
			/// <summary>
			/// Every item-level notice rebinds the whole list on the next pass, while RecyclerView
			/// rebinds only the named items and animates the change.
			/// </summary>
			public void NotifyItemChanged(int position) => Changed();
			public void NotifyItemInserted(int position) => Changed();
			public void NotifyItemRemoved(int position) => Changed();
			public void NotifyItemMoved(int fromPosition, int toPosition) => Changed();
			public void NotifyItemRangeChanged(int positionStart, int itemCount) => Changed();
			public void NotifyItemRangeInserted(int positionStart, int itemCount) => Changed();
			public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Changed();
		}

		[Register("androidx/recyclerview/widget/RecyclerView$ViewHolder", DoNotGenerateAcw = true)]
		public abstract class ViewHolder : Java.Lang.Object
		{
			internal int Position = NoPosition;
			internal RecyclerView Owner;
			protected ViewHolder(View itemView) { ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null"); }
			protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
			public View ItemView { get; }
			public int ItemViewType { get; internal set; }
			/// <summary>
			/// All four positions give the same value here; in RecyclerView they can differ while
			/// updates are pending or when the adapter sits inside a ConcatAdapter.
			/// </summary>
			public int AdapterPosition => Position;
			public int BindingAdapterPosition => Position;
			public int AbsoluteAdapterPosition => Position;
			public int LayoutPosition => Position;
			/// <summary>
			/// Asks the adapter on each read, even without stable ids; RecyclerView keeps the id
			/// taken at binding and gives NoId when the adapter has no stable ids.
			/// </summary>
			public long ItemId => Owner?.GetAdapter()?.GetItemId(Position) ?? NoId;
		}

		public abstract class LayoutManager : Java.Lang.Object
		{
			protected LayoutManager() { }
			protected LayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
			internal RecyclerView RecyclerView;
			public int ItemCount => RecyclerView?.ItemCountForLayout ?? 0;
			public int ChildCount => RecyclerView?.ChildCount ?? 0;
			/// <summary>
			/// The base here lays out every item; in RecyclerView the base lays out nothing and
			/// only logs that subclasses must override it.
			/// </summary>
			public virtual void OnLayoutChildren(Recycler recycler, State state) => RecyclerView?.Fill();
			public virtual void ScrollToPosition(int position) => RecyclerView?.ScrollToPosition(position);
			public void RemoveAllViews() => RecyclerView?.RemoveAllViews();
		}
		public sealed class Recycler : Java.Lang.Object { internal Recycler(RecyclerView owner) { } }
		public class State : Java.Lang.Object { internal State(int itemCount) { ItemCount = itemCount; } public int ItemCount { get; } }
		public abstract class ItemAnimator : Java.Lang.Object { }
		public abstract class ItemDecoration : Java.Lang.Object { }
		public abstract class OnScrollListener : Java.Lang.Object
		{
			public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
			public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
		}
	}

	public class DefaultItemAnimator : RecyclerView.ItemAnimator { }

	/// <summary>Lays the items in one line; every laid out item counts as completely visible.</summary>
	[Register("androidx/recyclerview/widget/LinearLayoutManager", DoNotGenerateAcw = true)]
	public class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public const int Horizontal = 0, Vertical = 1;
		public LinearLayoutManager(Context context) : this(context, Vertical, false) { }
		public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; ReverseLayout = reverseLayout; }
		protected LinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public int Orientation { get; set; }
		public bool ReverseLayout { get; set; }
		public bool StackFromEnd { get; set; }
		public int FindFirstVisibleItemPosition() => ChildCount > 0 ? 0 : RecyclerView.NoPosition;
		public int FindLastVisibleItemPosition() => ChildCount - 1;
		public int FindFirstCompletelyVisibleItemPosition() => FindFirstVisibleItemPosition();
		public int FindLastCompletelyVisibleItemPosition() => FindLastVisibleItemPosition();
		public void ScrollToPositionWithOffset(int position, int offset) => ScrollToPosition(position);
	}

	[Register("androidx/recyclerview/widget/StaggeredGridLayoutManager", DoNotGenerateAcw = true)]
	public class StaggeredGridLayoutManager : RecyclerView.LayoutManager
	{
		public StaggeredGridLayoutManager(int spanCount, int orientation) { SpanCount = spanCount; Orientation = orientation; }
		public int SpanCount { get; }
		public int Orientation { get; }
		/// <summary>The last item of each span, the items placed round-robin in the spans.</summary>
		public int[] FindFirstCompletelyVisibleItemPositions(int[] into)
		{
			var r = into ?? new int[SpanCount];
			for (int s = 0; s < SpanCount; s++) r[s] = s < ChildCount ? s : RecyclerView.NoPosition;
			return r;
		}
		public int[] FindLastVisibleItemPositions(int[] into) => FindLastCompletelyVisibleItemPositions(into);
		public void ScrollToPositionWithOffset(int position, int offset) => ScrollToPosition(position);
		public int[] FindLastCompletelyVisibleItemPositions(int[] into)
		{
			var r = into ?? new int[SpanCount];
			for (int s = 0; s < SpanCount; s++) { int last = RecyclerView.NoPosition; for (int i = s; i < ChildCount; i += SpanCount) last = i; r[s] = last; }
			return r;
		}
	}
}
