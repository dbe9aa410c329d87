/*
 * Full-screen fragment showing one news item's details: it hosts a NewsInfoView bound to the view
 * model's NewsInfoViewModel, swaps it for a small progress bar while IsLoading is true, and shows
 * the description and name without line limits.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.Views;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News.Details
{
    public class NewsDetailsView : BaseFullScreenFragment<NewsDetailsViewModel>
    {
        private NewsInfoView NewsInfoView => View.FindViewById<NewsInfoView>(Resource.Id.news_info_view);
        
        private SmallProgressBar ProgressBar => View.FindViewById<SmallProgressBar>(Resource.Id.progress_bar);

        protected override int LayoutId => Resource.Layout.news_details_view;
        
        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<NewsDetailsViewModel>, NewsDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // IsLoading drives the two views in opposite directions: the progress bar while
            // loading, the info view otherwise.
            bindingSet.BindDataContext(NewsInfoView, vm => vm.NewsInfoViewModel)
                      .BindInvertedVisibility(NewsInfoView, vm => vm.IsLoading)
                      .BindVisibility(ProgressBar, vm => vm.IsLoading);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // NewsInfoView stores these flags even before its layout is inflated and reapplies
            // them once it is ready. ShowDescription and ShowFullName already default to true
            // there; ShowFullDescription is what lifts the six-line cap.
            NewsInfoView.ShowDescription = true;
            NewsInfoView.ShowFullDescription = true;
            NewsInfoView.ShowFullName = true;
        }
    }
}
