/*
 * Recycler view holder that owns a binding context, carries a data context, raises ItemSelected
 * with an int, and receives attach, detach and recycle calls.
 */
using System;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	public interface IMvxRecyclerViewHolder : IMvxBindingContextOwner
	{
		object DataContext { get; set; }

		event Action<int> ItemSelected;

		void OnAttachedToWindow();

		void OnDetachedFromWindow();

		void OnViewRecycled();
	}
}
