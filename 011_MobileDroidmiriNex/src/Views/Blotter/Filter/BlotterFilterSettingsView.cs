/*
 * A full-screen fragment inflates the blotter filter settings layout and binds it to its view
 * model. The group view gets AllItemsGroupViewModel as its data context. IsLoading switches
 * between the item list and a progress indicator, so only one of them is visible at a time.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidX.Core.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.CheckBoxTree;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.Droid.miriNex.Views.Blotter.Filter
{
    public class BlotterFilterSettingsView : BaseFullScreenFragment<IBlotterFilterSettingsViewModel>
    {
        #region Properties

        protected override int LayoutId => Resource.Layout.view_blotter_filter_settings;
        
        /// <summary>
        /// The property name differs from its layout id, which refers to a collapsed check-box tree
        /// group view.
        /// </summary>
        private CheckBoxTreeGroupView AllSymbolsGroupView => FindViewById<CheckBoxTreeGroupView>(Resource.Id.collapsedCheckBoxTreeGroupView);
        
        private NestedScrollView ItemsScrollView => FindViewById<NestedScrollView>(Resource.Id.itemsScrollView);
        
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.smallProgressBar);
        
        #endregion

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IBlotterFilterSettingsViewModel>, IBlotterFilterSettingsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // The scroll view's visibility is the inverse of IsLoading and the progress bar's
            // follows it directly. While loading, the list is hidden and the spinner is shown;
            // once loading ends, the two swap.
            bindingSet
                .BindDataContext(AllSymbolsGroupView, vm => vm.AllItemsGroupViewModel)
                .BindInvertedVisibility(ItemsScrollView, vm => vm.IsLoading)
                .BindVisibility(ProgressBar, vm => vm.IsLoading);
        }
    }
}
