/*
 * Fragment that fills the screen with a chart, its tool panel, a sheet, an alerts panel, a
 * connection status bar and a back button. CreateView inflates the layout through the base class
 * and paints the root black when the UI thread theme is dark. CreateBindings then wires the
 * connection status text, colors and visibility to the phone full-screen chart view model, and
 * hands each child view its own sub view model. Child views are looked up by id on every access.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.System;
using Common.Domain.Application.Themes;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Alerts;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Controls.ActionBar;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Converters;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart
{
    public sealed class FullScreenChartView : BaseFullScreenFragment<IPhoneFullScreenChartViewModel>
    {
        #region Fields

        /// <summary>
        /// Filled on first use by the ThemeProvider property.
        /// </summary>
        private IThemeProvider _themeProvider;

        #endregion

        #region Properties

        #region Common


        protected override int LayoutId => Resource.Layout.FullScreenChart;
        /// <summary>
        /// Resolved from the global resolver the first time it is read, then reused from the field.
        /// </summary>
        private IThemeProvider ThemeProvider => _themeProvider ?? (_themeProvider = Resolver.Instance.Resolve<IThemeProvider>());

        #endregion
        #endregion

        public override InflatePriority InflatePriority { get; set; } = InflatePriority.Medium;

        protected override View CreateView(LayoutInflater inflater)
        {
            // The background is set only after the base has inflated the layout, because the
            // method needs the root view.
            var view = base.CreateView(inflater);

            TrySetBackgroundColorFromChartSettings(view);

            return view;
        }

        #region Methods

        private void TrySetBackgroundColorFromChartSettings(View view)
        {
            // Only the dark theme overrides the background; other themes keep whatever the layout
            // defines.
            if (ThemeProvider.UIThreadTheme == Theme.Dark)
            {
                view.SetBackgroundColor(ColorExtensions.ColorFromResourceId(Android.Resource.Color.Black));
            }
        }

        public override BindMode Prebind(IPhoneFullScreenChartViewModel viewModel) => BindMode.Poco;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IPhoneFullScreenChartViewModel>, IPhoneFullScreenChartViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The status text comes from the connection status value through a converter. Its
            // color comes from the chart color configuration's ARGB through a converter. The bar's
            // visibility follows the same status value.
            bindingSet.BindText(ConnectionStateTextView, vm => vm.ConnectionStatusViewModel.Value, ConnectionStatusToMessageConverter.Instance)
                      .BindTextColor(ConnectionStateTextView, vm => vm.ChartViewModel.ColorsViewModel.Configuration.ConnectionStatusPanelTextArgb, ArgbToColorConverter.Instance)
                      .BindVisibility(ConnectionStatusView, vm => vm.ConnectionStatusViewModel.Value, ConnectionStatusToVisibilityConverter.Instance);

            // The bar's background uses its own ARGB from the same chart color configuration.
            bindingSet.BindBackgroundToArgb(ConnectionStatusView, vm => vm.ChartViewModel.ColorsViewModel.Configuration.ConnectionStatusPanelBackgroundArgb);
            // The indeterminate spinner is tinted with the same ARGB as the status text, so both
            // follow any change to that color.
            bindingSet.BindOneWay(ConnectionStateProgressView,
                                  (v, value) => v.IndeterminateTintList = ArgbToColorStateListConverter.Convert(value),
                                  vm => vm.ChartViewModel.ColorsViewModel.Configuration.ConnectionStatusPanelTextArgb);
            // Both the click and the enabled state of the back image are bound to BackCommand.
            bindingSet.BindClickAndEnability(BackImageView, vm => vm.BackCommand);

            // Each child view gets its sub view model as data context. ChartToolsPanelView, for
            // example, binds its panel selection against the one it receives.
            bindingSet.BindDataContext(ChartView, vm => vm.ChartViewModel);
            bindingSet.BindDataContext(ChartToolsPanelView, vm => vm.ChartToolsPanelViewModel);
            bindingSet.BindDataContext(ChartSheetView, vm => vm.ChartSheetViewModel);
            bindingSet.BindDataContext(ChartAlertsPanelView, vm => vm.ChartAlertsPanelViewModel);
        }

        #endregion

        #region Views

        /// <summary>
        /// Not cached: each read calls FindViewById again, so these can return null if the id is
        /// absent from the layout.
        /// </summary>
        private ChartView ChartView => FindViewById<ChartView>(Resource.Id.ChartView);

        private LinearLayout ConnectionStatusView => FindViewById<LinearLayout>(Resource.Id.ConnectionStatusView);
        private TextView ConnectionStateTextView => FindViewById<TextView>(Resource.Id.ConnectionStateTextView);
        private ProgressBar ConnectionStateProgressView => FindViewById<ProgressBar>(Resource.Id.ConnectionStateProgressView);

        private ImageView BackImageView => FindViewById<ImageView>(Resource.Id.BackImageView);

        private ChartToolsPanelView ChartToolsPanelView => FindViewById<ChartToolsPanelView>(Resource.Id.ChartToolsPanelView);
        private ChartSheetView ChartSheetView => FindViewById<ChartSheetView>(Resource.Id.ChartSheetView);
        private ChartAlertsPanelView ChartAlertsPanelView => FindViewById<ChartAlertsPanelView>(Resource.Id.ChartAlertsPanelView);
        #endregion
    }
}
