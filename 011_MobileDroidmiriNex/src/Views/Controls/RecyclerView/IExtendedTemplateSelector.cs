/*
 * Template selector that also returns, per view type, a factory building a view holder from a view
 * and a binding context.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	public interface IExtendedTemplateSelector : IMvxTemplateSelector
	{
		Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType);
	}
}
