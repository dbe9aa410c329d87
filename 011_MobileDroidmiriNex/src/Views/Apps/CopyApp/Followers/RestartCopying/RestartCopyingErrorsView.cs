/*
 * Renders the errors of a start-copying errors view model as a recycler list, reusing the warnings
 * layout and the warnings row holder. CreateBindings first gives the recycler its row factory and
 * then binds its ItemsSource to ErrorViewModels. Each error item is therefore drawn by
 * StartCopyingWarningsRecyclerViewHolder, like a warning row.
 */
using Android.Content;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.RestartCopying
{
    /// <summary>
    /// Register gives the class this Java name, so layout XML can inflate it by that name.
    /// </summary>
    [global::Android.Runtime.Register("ctrader.RestartCopyingErrorsView")]
    public class RestartCopyingErrorsView : BindableView<RestartCopyingErrorsView, IStartCopyingErrorsViewModel>
    {
        public RestartCopyingErrorsView(Context context) : base(context, null)
        {
        }

        public RestartCopyingErrorsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId { get; } = Resource.Layout.StartCopyingWarningsLayout;

        /// <summary>
        /// Expression-bodied, so FindViewById runs again on every access rather than being cached.
        /// </summary>
        private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.DecoratedRecyclerView);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RestartCopyingErrorsView, IStartCopyingErrorsViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The row factory is attached before the ItemsSource binding is added.
            DecoratedRecyclerView.SetViewHolderCreator((itemView, context) =>
                new StartCopyingWarningsRecyclerViewHolder(itemView, context));

            bindingSet.BindProperty(DecoratedRecyclerView, v => v.ItemsSource,
                vm => vm.ErrorViewModels);
        }
    }
}
