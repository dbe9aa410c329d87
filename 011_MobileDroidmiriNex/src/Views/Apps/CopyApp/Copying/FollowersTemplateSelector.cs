/*
 * Maps each item in the copying list to a numeric view type, and each view type to a layout
 * resource and a view-holder factory. The recycler first calls GetItemViewType on an item, then
 * uses the returned number with GetItemLayoutId and GetViewHolderCreator. For example, an
 * IFollowerViewModel gives 3, which selects CellFollower and FollowerRecyclerViewHolder. All three
 * switches must list the same constants, or the unmatched calls throw ArgumentOutOfRangeException.
 */
using System;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Apps.CopyApp.Copying.Grouping;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying
{
    public class FollowersTemplateSelector : IExtendedTemplateSelector
    {
        public int GetItemLayoutId(int viewType)
        {
            switch (viewType)
            {
                case Broker:
                    return Resource.Layout.CellBroker;
                case ParentAccount:
                    return Resource.Layout.CellExpandableParentAccount;
                case Follower:
                    return Resource.Layout.CellFollower;
            }

            // Any view type other than the three constants reaches this throw.
            throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
        }

        public Func<Android.Views.View, CoreBinding.Binding.IMvxAndroidBindingContext,
            MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case Broker:
                    // These are method groups of the static creators below, returned as delegates
                    // for the recycler to call later.
                    return CreateBrokerViewHolder;
                case ParentAccount:
                    return CreateExpandableParentAccountViewHolder;
                case Follower:
                    return CreateFollowerRecyclerViewHolder;
            }

            throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
        }

        public int GetItemViewType(object item)
        {
            // Cases are tested in order, so an item that implements more than one of these
            // interfaces gets the first matching type; for example, one that is both broker and
            // follower gets Broker.
            switch (item)
            {
                case IBrokerViewModel _:
                    return Broker;
                case IExpandableParentAccountViewModel _:
                    return ParentAccount;
                case IFollowerViewModel _:
                    return Follower;
                // A null item is rejected explicitly, which keeps the item.GetType() call below
                // from being reached with null.
                case null:
                    throw new ArgumentNullException(nameof(item));
            }

            // Any other non-null object is treated as unsupported, and the message names its
            // runtime type.
            throw new ArgumentOutOfRangeException(nameof(item),
                $"Unsupported item: {item} of type {item.GetType().Name}");
        }

        #region Callback methods of GetViewHolderCreator outputs

        private static MvxRecyclerViewHolder CreateBrokerViewHolder(Android.Views.View itemView,
            CoreBinding.Binding.IMvxAndroidBindingContext context)
        {
            return new BrokerViewHolder(itemView, context);
        }

        private static MvxRecyclerViewHolder CreateExpandableParentAccountViewHolder(Android.Views.View itemView,
            CoreBinding.Binding.IMvxAndroidBindingContext context)
        {
            return new ExpandableParentAccountViewHolder(itemView, context);
        }

        private static MvxRecyclerViewHolder CreateFollowerRecyclerViewHolder(Android.Views.View itemView,
            CoreBinding.Binding.IMvxAndroidBindingContext context)
        {
            return new FollowerRecyclerViewHolder(itemView, context);
        }

        #endregion

        /// <summary>
        /// These values exist only inside this selector and tie the three switches together; they
        /// must stay distinct for each row kind.
        /// </summary>
        private const int Broker = 1;
        private const int ParentAccount = 2;
        private const int Follower = 3;
    }
}
