// Stand-in for AndroidX RecyclerView's ItemTouchHelper (drag to reorder): there are no touches here, so a drag starts only
// through StartDrag, which selects the row as the real one does; the callback's flags and hooks are those of AndroidX.
using System;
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

		public ItemTouchHelper(Callback callback) => this.callback = callback;

		public void AttachToRecyclerView(RecyclerView recyclerView) => this.recyclerView = recyclerView;

		/// <summary>Selects the row for a drag (AndroidX refuses rows of another list, and callbacks that allow no drag).</summary>
		public void StartDrag(RecyclerView.ViewHolder viewHolder)
		{
			if (recyclerView == null || viewHolder == null || viewHolder.Owner != recyclerView)
				return;
			if ((callback.GetMovementFlags(recyclerView, viewHolder) & (0xff << 16)) == 0)
				return;
			callback.OnSelectedChanged(viewHolder, ActionStateDrag);
		}

		[Register("androidx/recyclerview/widget/ItemTouchHelper$Callback", DoNotGenerateAcw = true)]
		public abstract class Callback : Java.Lang.Object
		{
			protected Callback() { }
			protected Callback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

			public virtual bool IsLongPressDragEnabled => true;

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
}
