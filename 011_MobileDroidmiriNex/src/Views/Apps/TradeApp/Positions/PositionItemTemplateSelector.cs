/*
 * Sorts position list entries into two recycler view types and supplies the layout and view holder
 * for each. An entry that implements IExpandableGroup<T> is a group and anything else is a plain
 * item. GetItemViewType picks the type, and the same number then selects both the layout in
 * GetItemLayoutId and the holder factory in GetViewHolderCreator, so the three must stay in step.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public class PositionItemTemplateSelector<T> : IExtendedTemplateSelector
    {
        /// <summary>
        /// These are the only view type codes the switches accept. Any other value makes both
        /// lookups throw ArgumentOutOfRangeException.
        /// </summary>
        private const int Item = 1;
        private const int Group = 2;
        
        #region IExtendedTemplateSelector implementation

        public int GetItemLayoutId(int viewType)
        {
            switch (viewType)
            {
                case Item: return Resource.Layout.view_recyclerview_positions_featured_item;
                case Group: return Resource.Layout.view_recyclerview_positions_featured_group;
            }

            throw new ArgumentOutOfRangeException("viewType", $"Unsupported viewType: {viewType}");
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case Item: return ItemViewHolderFactory;
                case Group: return GroupViewHolderFactory;
            }

            throw new ArgumentOutOfRangeException("viewType", $"Unsupported viewType: {viewType}");
        }

        public int GetItemViewType(object item)
        {
            // The check uses this selector's T, so a group whose element type differs from T is
            // laid out as an Item.
            return item is IExpandableGroup<T> ? Group : Item;
        }

        #endregion

        private static MvxRecyclerViewHolder ItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new PositionsRecyclerViewHolder(itemView, context, true);
        }

        private static MvxRecyclerViewHolder GroupViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new PositionsGroupRecyclerViewHolder(itemView, context);
        }
    }
}
