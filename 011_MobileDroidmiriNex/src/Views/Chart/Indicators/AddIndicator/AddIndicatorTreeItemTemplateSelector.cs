/*
 * Tells the expandable tree list how to render its mixed items. GetItemViewType sorts each item by
 * the interface it implements into one of two view type numbers. GetItemLayoutId and
 * GetViewHolderCreator then turn that number into the layout to inflate and the holder factory to
 * call. All three methods must agree on the same constants; any other number makes the two lookups
 * throw ArgumentOutOfRangeException.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;


namespace Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator
{
    public class AddIndicatorTreeItemTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// View type numbers shared by all three lookups: Item selects the leaf layout and
        /// AddIndicatorItemViewHolder, and Group selects the group layout and
        /// AddIndicatorGroupViewHolder.
        /// </summary>
        private const int Item = 1;
        private const int Group = 2;


        public int GetItemLayoutId(int viewType) =>
            viewType switch
            {
                Item => Resource.Layout.addIndicatorItemLayout,

                Group => Resource.Layout.addIndicatorGroupLayout,

                _ => throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}")
            };

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType) =>
            viewType switch
            {
                Item => ItemVewHolderFactory,

                Group => GroupViewHolderFactory,

                _ => throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}")
            };

        public int GetItemViewType(object item)
        {
            // A null item is rejected with ArgumentNullException here, before the switch, rather
            // than falling into the default case.
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            
            // Cases are tested in order, so an item that implements both interfaces is classified
            // as Item and shown as a leaf row.
            switch (item)
            {
                case IIndicatorItemViewModelBase:
                    return Item;

                case IAddIndicatorGroupViewModel:
                    return Group;

                default:
                    throw new ArgumentOutOfRangeException(nameof(item), $"Unsupported item: {item} of type {item.GetType().Name}");
            }
        }

        /// <summary>
        /// Static factories whose signature matches the Func returned by GetViewHolderCreator, so
        /// they can be handed out without wrapping.
        /// </summary>
        private static MvxRecyclerViewHolder ItemVewHolderFactory(View itemView, IMvxAndroidBindingContext context) => 
            new AddIndicatorItemViewHolder(itemView, context);

        private static MvxRecyclerViewHolder GroupViewHolderFactory(View itemView, IMvxAndroidBindingContext context) => 
            new AddIndicatorGroupViewHolder(itemView, context);
    }
}
