/*
 * A custom Android view that lists restart-copying warnings in a recycler view bound to the view
 * model's WarningViewModels. It reuses the start-copying warnings view holder for each row. The
 * Register attribute gives it a fixed Java class name, so layout XML can refer to it by that name.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.RestartCopying
{
    [Register("mirinex.RestartCopyingWarningsView")]
    public class RestartCopyingWarningsView : BindableView<RestartCopyingWarningsView, IRestartCopyingWarningsViewModel>
    {
        /// <summary>
        /// Used when creating the view from code. It passes a null attribute set to the base class,
        /// while the second constructor serves layout inflation.
        /// </summary>
        public RestartCopyingWarningsView(Context context) : base(context, null)
        {
        }

        public RestartCopyingWarningsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.RestartCopyingWarningsView;

        private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.RecyclerView);

        protected override void CreateBindings(Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<RestartCopyingWarningsView, IRestartCopyingWarningsViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The holder creator is set before the ItemsSource binding is created, so rows are
            // built as StartCopyingWarningsRecyclerViewHolder instances, the same holder type the
            // start-copying screen uses.
            DecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new StartCopyingWarningsRecyclerViewHolder(itemView, context));

            // Each warning view model in WarningViewModels becomes one recycler row.
            bindingSet.BindProperty(DecoratedRecyclerView, v => v.ItemsSource, vm => vm.WarningViewModels, BindingMode.Default);
        }
    }
}
