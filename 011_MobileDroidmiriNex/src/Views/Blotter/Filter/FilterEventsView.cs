/*
 * A full-screen fragment lists blotter event filter groups in a vertical items control.
 * OnLayoutCreated installs a factory that builds each group's view by its view model type.
 * CreateBindings feeds the control from Groups and swaps the list for a progress indicator while
 * IsLoading is true.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidX.Core.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.CheckBoxTree;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.Droid.miriNex.Views.Blotter.Filter
{
    public class FilterEventsView : BaseFullScreenFragment<FilterEventsViewModel>
    {
        #region Properties
        
        protected override int LayoutId => Resource.Layout.view_blotter_filter_events;

        private VerticalItemsControl ItemsControl => FindViewById<VerticalItemsControl>(Resource.Id.itemsControl);
        
        /// <summary>
        /// With no access modifier, these two properties are private, the same as ItemsControl.
        /// </summary>
        NestedScrollView ItemsScrollView => FindViewById<NestedScrollView>(Resource.Id.itemsScrollView);
        
        SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.smallProgressBar);

        #endregion

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            
            // For each item, the factory receives the item's view model and a context and returns
            // the view that shows it.
            ItemsControl.SetViewFactory((vm, context) =>
            {
                // The settings variant is checked first. A view model that implements
                // ICheckBoxTreeGroupWithSettingsViewModel gets a
                // CheckBoxTreeGroupWithSettingsView; every other item falls through to the plain
                // group view below.
                if (vm is ICheckBoxTreeGroupWithSettingsViewModel blotterGroupWithSettingsViewModel)
                    return new CheckBoxTreeGroupWithSettingsView(context)
                    {
                        DataContext = blotterGroupWithSettingsViewModel
                    };

                // Any item that is not the settings variant is cast to BlotterFilterGroupViewModel
                // and given a plain CheckBoxTreeGroupView.
                return new CheckBoxTreeGroupView(context)
                {
                    DataContext = vm.CastTo<BlotterFilterGroupViewModel>()
                };
            });
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<FilterEventsViewModel>, FilterEventsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // ItemsSource follows Groups, so each group in that collection goes through the
            // factory above. The scroll view is hidden and the progress bar shown while IsLoading
            // is true.
            bindingSet
                .BindProperty(ItemsControl, v => v.ItemsSource, vm => vm.Groups)
                .BindInvertedVisibility(ItemsScrollView, vm => vm.IsLoading)
                .BindVisibility(ProgressBar, vm => vm.IsLoading);
        }
    }
}
