/*
 * Full-screen fragment that hosts CreateNewAlertContentView. It hands the view model's
 * ContentViewModel to that view as its data context and shows a progress bar while IsLoading is
 * set.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    public class CreateNewAlertView : BaseFullScreenFragment<CreateNewAlertViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_create_new_alert_popup;

        /// <summary>
        /// This goes through the fragment's View, so it can only be read after the layout is
        /// inflated, as it is in CreateBindings.
        /// </summary>
        private CreateNewAlertContentView ContentView => View.FindViewById<CreateNewAlertContentView>(Resource.Id.createNewAlert_contentView);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.createNewAlert_progressBar);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<CreateNewAlertViewModel>, CreateNewAlertViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindDataContext(ContentView, vm => vm.ContentViewModel)
                .BindVisibility(ProgressBar, vm => vm.IsLoading);
        }
    }
}
