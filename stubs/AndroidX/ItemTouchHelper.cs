// Stand-in for AndroidX RecyclerView's ItemTouchHelper (drag to reorder) and GridLayoutManager. There are no touches
// here, so a drag starts only through StartDrag, which selects the row as the real one does; MoveDraggedTo and Drop play
// the rest of the drag. The callback's flags and hooks are those of AndroidX. The grid lays its items out as the list does.
using System;
using Android.Content;
using Android.Runtime;

namespace AndroidX.RecyclerView.Widget
{
	[Register("androidx/recyclerview/widget/ItemTouchHelper", DoNotGenerateAcw = true)]
	public class ItemTouchHelper : RecyclerView.ItemDecoration
	{
		public const int Up = 1, Down = 2, Left = 4, Right = 8, Start = 16, End = 32;
		public const int ActionStateIdle = 0, ActionStateSwipe = 1, ActionStateDrag = 2;

		readonly Callback callback;
		RecyclerView recyclerView;
		RecyclerView.ViewHolder dragged;

		public ItemTouchHelper(Callback callback) => this.callback = callback;

		public void AttachToRecyclerView(RecyclerView recyclerView) => this.recyclerView = recyclerView;

		/// <summary>Selects the row for a drag (AndroidX refuses rows of another list, and callbacks that allow no drag).</summary>
		public void StartDrag(RecyclerView.ViewHolder viewHolder)
		{
			if (recyclerView == null || viewHolder == null || viewHolder.Owner != recyclerView)
				return;
			if ((callback.GetMovementFlags(recyclerView, viewHolder) & (0xff << 16)) == 0)
				return;
			dragged = viewHolder;
			callback.OnSelectedChanged(viewHolder, ActionStateDrag);
		}

		/// <summary>The dragged row passes over the row at that position: the callback may move it there.</summary>
		public void MoveDraggedTo(int toPosition)
		{
			var target = recyclerView?.FindViewHolderForAdapterPosition(toPosition);
			if (dragged == null || target == null || target == dragged) return;
			int from = dragged.AdapterPosition;
			if (callback.OnMove(recyclerView, dragged, target))
				callback.OnMoved(recyclerView, dragged, from, target, toPosition, 0, 0);
		}

		/// <summary>The dragged row is let go.</summary>
		public void Drop()
		{
			if (dragged == null) return;
			var holder = dragged; dragged = null;
			callback.OnSelectedChanged(null, ActionStateIdle);
			callback.ClearView(recyclerView, holder);
		}

		[Register("androidx/recyclerview/widget/ItemTouchHelper$Callback", DoNotGenerateAcw = true)]
		public abstract class Callback : Java.Lang.Object
		{
			protected Callback() { }
			protected Callback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

			public virtual bool IsLongPressDragEnabled => true;
			public virtual bool IsItemViewSwipeEnabled => true;

			public abstract int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);
			public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);
			public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);
			public virtual void OnMoved(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, int fromPos, RecyclerView.ViewHolder target, int toPos, int x, int y) { }
			public virtual void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) { }
			public virtual void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState) { }

			/// <summary>Packs the idle, swipe and drag flags as AndroidX does (8 bits per action state).</summary>
			public static int MakeMovementFlags(int dragFlags, int swipeFlags)
				=> ((swipeFlags | dragFlags) << (ActionStateIdle * 8)) | (swipeFlags << (ActionStateSwipe * 8)) | (dragFlags << (ActionStateDrag * 8));
		}
	}

	[Register("androidx/recyclerview/widget/GridLayoutManager", DoNotGenerateAcw = true)]
	public class GridLayoutManager : LinearLayoutManager
	{
		public GridLayoutManager(Context context, int spanCount) : this(context, spanCount, Vertical, false) { }
		public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout) { SpanCount = spanCount; }
		public int SpanCount { get; set; }
		public SpanSizeLookup GetSpanSizeLookup() => lookup;
		public void SetSpanSizeLookup(SpanSizeLookup spanSizeLookup) => lookup = spanSizeLookup ?? new DefaultSpanSizeLookup();
		SpanSizeLookup lookup = new DefaultSpanSizeLookup();

		public abstract class SpanSizeLookup : Java.Lang.Object { public abstract int GetSpanSize(int position); }
		public sealed class DefaultSpanSizeLookup : SpanSizeLookup { public override int GetSpanSize(int position) => 1; }
	}
}
