/*
 * Maps items of the followers tree to row layouts and view holders through integer view types.
 * GetItemViewType classifies an item by the interface it implements. The recycler then passes that
 * type to GetItemLayoutId for the layout to inflate and to GetViewHolderCreator for the holder
 * that binds the row. All three switches cover the same three constants, and any other value or
 * item type throws.
 */
using System;
using Android.Content;
using Android.Views;

using Mobile.Droid.Infrastructure.Core;
using Mobile.Droid.Infrastructure.DelayedAction;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.Grouping;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public class FollowersTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// Private view type codes shared by all three switches. They only need to differ from one
        /// another.
        /// </summary>
        private const int Broker = 1;
        private const int ParentAccount = 2;
        private const int Follower = 3;


        /// <summary>
        /// Returns the layout for a type produced by GetItemViewType. An unknown type, for example
        /// 4, throws ArgumentOutOfRangeException.
        /// </summary>
        public int GetItemLayoutId(int viewType) => viewType switch
        {
            Broker => Resource.Layout.CopyAppBrokerItemLayout,
            ParentAccount => Resource.Layout.CopyAppParentAccounExpandableItemLayout,
            Follower => Resource.Layout.CopyAppFollowerItemLayout,
            _ => throw new ArgumentOutOfRangeException(nameof(viewType),
                $"Unsupported {nameof(viewType)}: {viewType}")
        };

        /// <summary>
        /// Each creator wraps the inflated item view in the holder class that binds that row's view
        /// model type.
        /// </summary>
        public Func<View, Mobile.Droid.miriNex.CoreBinding.Binding.IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
            => viewType switch
            {
                Broker => CreateBrokerViewHolder,
                ParentAccount => CreateExpandableParentAccountViewHolder,
                Follower => CreateFollowerRecyclerViewHolder,
                _ => throw new ArgumentOutOfRangeException(nameof(viewType),
                    $"Unsupported {nameof(viewType)}: {viewType}")
            };

        /// <summary>
        /// The cases are tested in order, so an item implementing more than one of these interfaces
        /// takes the first match. For example, an IBrokerViewModel that is also an
        /// IFollowerViewModel gets Broker, which is 1.
        /// </summary>
        public int GetItemViewType(object item) => item switch
        {
            IBrokerViewModel _ => Broker,
            IExpandableParentAccountViewModel _ => ParentAccount,
            IFollowerViewModel _ => Follower,
            null => throw new ArgumentNullException(nameof(item)),

            _ => throw new ArgumentOutOfRangeException(nameof(item),
                $"Unsupported {nameof(item)}: {item} of type {item.GetType().Name}")
        };

        private static MvxRecyclerViewHolder CreateBrokerViewHolder(View itemView, Mobile.Droid.miriNex.CoreBinding.Binding.IMvxAndroidBindingContext context) => new BrokerViewHolder(itemView, context);

        private static MvxRecyclerViewHolder CreateExpandableParentAccountViewHolder(View itemView, Mobile.Droid.miriNex.CoreBinding.Binding.IMvxAndroidBindingContext context) => new ExpandableParentAccountViewHolder(itemView, context);

        private static MvxRecyclerViewHolder CreateFollowerRecyclerViewHolder(View itemView, Mobile.Droid.miriNex.CoreBinding.Binding.IMvxAndroidBindingContext context) => new FollowerRecyclerViewHolder(itemView, context);
    }
}
