/*
 * Hosts the chart options sheet: a title, a ViewPager2 and two page indicator images. When the
 * layout is ready it builds a pager adapter. It then binds the adapter's page list and selected
 * page to the view model's Pages and SelectedPage. Each time the adapter reports a new selected
 * page, the indicators are recolored to show it. Dispose detaches that handler and disposes the
 * adapter.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.Core.Widget;
using AndroidX.Fragment.App;
using AndroidX.ViewPager2.Widget;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ViewPager;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options
{
    [Android.Runtime.Register("mirinex.ChartOptionsSheetView")]
    public sealed class ChartOptionsSheetView : BindableConstraintView<ChartOptionsSheetView, IChartOptionsSheetViewModel>
    {
        private Controls.ViewPager.ViewPager2Adapter _viewPager2Adapter;

        public ChartOptionsSheetView(Context context)
            : base(context, null)
        {
        }

        public ChartOptionsSheetView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Lazy;

        protected override int LayoutId => Resource.Layout.chart_options_sheet_view;

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            
            // The host Context is cast to MainActivity, so inflating this view under any other
            // context throws InvalidCastException. The adapter must exist before CreateBindings,
            // which passes it as the binding target.
            _viewPager2Adapter = new ViewPager2Adapter((MainActivity)Context, Pager, true);
            _viewPager2Adapter.SelectedTabViewModelChanged += OnPageChanged;
        }

        protected override void CreateBindings(BindingDescriptionSet<ChartOptionsSheetView, IChartOptionsSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindProperty(_viewPager2Adapter, v => v.TabViewModels, vm => vm.Pages)
                .BindProperty(_viewPager2Adapter, v => v.SelectedTabViewModel, vm => vm.SelectedPage);
        }

        protected override void Localize()
        {
            base.Localize();
            ChartSettingsTitle.Text = LocalizedStrings.MobileStrings.ChartSettings;
        }
        
        private void OnPageChanged(object sender, EventArgs e)
        {
            var color = this.GetMaterialColor(Resource.Attribute.colorPrimaryInverse);
            var inactiveColor = this.GetMaterialColor(Resource.Attribute.colorOutline);

            // The index is the selected page's position in the adapter's list. It falls back to 0
            // when the adapter or its list is null, which highlights the first indicator. Example:
            // at index 1, indicator 1 gets colorOutline and indicator 2 gets colorPrimaryInverse.
            // An index other than 0 or 1 leaves both indicators in the inactive color.
            var index = _viewPager2Adapter?.TabViewModels?.IndexOf(_viewPager2Adapter.SelectedTabViewModel) ?? 0;
            ImageViewCompat.SetImageTintList(Page1Indicator.NotNull(), ColorStateList.ValueOf(index== 0 ? color : inactiveColor));
            ImageViewCompat.SetImageTintList(Page2Indicator.NotNull(), ColorStateList.ValueOf(index== 1 ? color : inactiveColor));
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The handler is removed before the adapter is disposed, so OnPageChanged is no longer
            // called from it. When disposing is false nothing is released here.
            if (disposing && _viewPager2Adapter != null)
            {
                _viewPager2Adapter.SelectedTabViewModelChanged -= OnPageChanged;
                _viewPager2Adapter.Dispose();
            }
        }
        
        private TextView ChartSettingsTitle => FindViewById<TextView>(Resource.Id.chartSettingsTitle);

        private ViewPager2 Pager => FindViewById<ViewPager2>(Resource.Id.chartOptionsPager);
        
        private ImageView Page1Indicator => FindViewById<ImageView>(Resource.Id.chartOptionsSheetPage1_indicator);
        
        private ImageView Page2Indicator => FindViewById<ImageView>(Resource.Id.chartOptionsSheetPage2_indicator);
    }
}
