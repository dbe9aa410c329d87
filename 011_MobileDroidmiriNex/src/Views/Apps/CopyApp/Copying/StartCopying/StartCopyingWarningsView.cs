/*
 * Shows the warning entries of an IStartCopyingWarningsViewModel as a recycler list, in the same
 * way as the errors view. CreateBindings gives the recycler view a factory for row holders and
 * then binds its ItemsSource to WarningViewModels. Each warning item is drawn by a
 * StartCopyingWarningsRecyclerViewHolder.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.StartCopying
{
    [Register("ctrader.StartCopyingWarningsView")]
    public class StartCopyingWarningsView : BindableView<StartCopyingWarningsView, IStartCopyingWarningsViewModel>
    {
        public StartCopyingWarningsView(Context context) : base(context, null)
        {
        }

        public StartCopyingWarningsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// This is the same layout the errors view inflates, so both lists find their recycler view
        /// under the recyclerView id.
        /// </summary>
        protected override int LayoutId => Resource.Layout.start_copying_errors;

        private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.recyclerView);

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<StartCopyingWarningsView, IStartCopyingWarningsViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each row view and its context go into a new StartCopyingWarningsRecyclerViewHolder,
            // the same row type the errors list uses.
            DecoratedRecyclerView.SetViewHolderCreator((itemView, context) =>
            {
                return new StartCopyingWarningsRecyclerViewHolder(itemView, context);
            });

            bindingSet.BindProperty(DecoratedRecyclerView, v => v.ItemsSource, vm => vm.WarningViewModels);
        }
    }
}
