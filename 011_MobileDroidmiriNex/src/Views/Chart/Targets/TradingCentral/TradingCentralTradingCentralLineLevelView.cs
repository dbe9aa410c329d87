/*
 * Contains the shared base class for level line views and the plain line view used for levels that
 * are neither targets nor pivots. The base inflates a layout holding one PriceLineView and gives
 * it a transparent line at the default width. The derived view binds that line's price, color,
 * background and panel context from the wrapper.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral
{
    public class TradingCentralTradingCentralLineLevelView : TradingCentralLineLevelViewBase
    {
        public TradingCentralTradingCentralLineLevelView(Context context) : base(context) { }

        public TradingCentralTradingCentralLineLevelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

        protected override void CreateBindings(BindingDescriptionSet<TradingCentralLineLevelViewBase, TradingCentralLevelWrapperViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            bindingSet.BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.TradingCentralLevelViewModel.Price)
                .BindProperty(LineView, v => v.Color, vm => vm.TradingCentralLevelViewModel.LevelColor, new TargetLevelLineColorConverter(LineView))
                .BindOneWay(LineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background)
                .BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
        }
    }
    
    /// <summary>
    /// Subclasses must call base.ApplyStyles and base.CreateBindings so that LineView keeps its
    /// line parameters.
    /// </summary>
    public class TradingCentralLineLevelViewBase : BindableConstraintView<TradingCentralLineLevelViewBase, TradingCentralLevelWrapperViewModel>
    {
        protected PriceLineView LineView => FindViewById<PriceLineView>(Resource.Id.lineView);
        
        protected override int LayoutId => Resource.Layout.view_trading_central_target_line_level;
        
        public TradingCentralLineLevelViewBase(Context context) : base(context, null) { }

        public TradingCentralLineLevelViewBase(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();
            
            // The width is taken in pixels from DefaultLineWidthProvider and is not set per level.
            var lineWidth = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
            
            // Transparent is only the starting line color here, because the derived views bind
            // LineView.Color to the level color.
            LineView.LineParameters = new LineParameters(Color.Transparent, lineWidth, 6f);
        }
    }
}
