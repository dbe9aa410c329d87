/*
 * Shows a list of copy-start errors inside a custom view. The RecyclerView first gets a
 * view-holder factory, and then its ItemsSource is bound to the ErrorViewModels of an
 * IStartCopyingErrorsViewModel.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding;
using BindingContext = Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.StartCopying;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.RestartCopying
{
    /// <summary>
    /// Register sets the Java-side class name, so layout XML can refer to this view by that name.
    /// </summary>
    [Register("mirinex.RestartCopyingErrorsView")]
    public class RestartCopyingErrorsView : BindableView<RestartCopyingErrorsView, IStartCopyingErrorsViewModel>
    {
        public RestartCopyingErrorsView(Context context) : base(context, null) { }
        /// <summary>
        /// Android uses the two-argument constructor when inflating from XML; the one-argument form
        /// passes a null attribute set.
        /// </summary>
        public RestartCopyingErrorsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

        protected override int LayoutId => Resource.Layout.layout_copy_restart_start_view_errors;

        private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.decoratedRecyclerView);

        protected override void CreateBindings(BindingContext.BindingDescriptionSet<RestartCopyingErrorsView, IStartCopyingErrorsViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each item is rendered with the holder type used for start-copying warnings. The
            // factory is set before ItemsSource is bound so holders can be built for the first
            // items.
            DecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new StartCopyingWarningsRecyclerViewHolder(itemView, context));

            bindingSet.BindProperty(DecoratedRecyclerView, v => v.ItemsSource, vm => vm.ErrorViewModels);
        }
    }
}
