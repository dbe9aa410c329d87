/*
 * Shows the error entries of an IStartCopyingErrorsViewModel as a recycler list inflated from the
 * start_copying_errors layout. CreateBindings first gives the recycler view a factory for row
 * holders and then binds its ItemsSource to ErrorViewModels, so each error item is drawn by a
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
    [Register("ctrader.StartCopyingErrorsView")]
    public class StartCopyingErrorsView : BindableView<StartCopyingErrorsView, IStartCopyingErrorsViewModel>
    {
        public StartCopyingErrorsView(Context context) : base(context, null)
        {
        }

        public StartCopyingErrorsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.start_copying_errors;

        private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.recyclerView);

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<StartCopyingErrorsView, IStartCopyingErrorsViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Rows are wrapped in the same holder type the warnings list uses, so errors and
            // warnings render with one row design.
            DecoratedRecyclerView.SetViewHolderCreator((itemView, context) =>
            {
                return new StartCopyingWarningsRecyclerViewHolder(itemView, context);
            });

            bindingSet.BindProperty(DecoratedRecyclerView, v => v.ItemsSource, vm => vm.ErrorViewModels);
        }
    }
}
