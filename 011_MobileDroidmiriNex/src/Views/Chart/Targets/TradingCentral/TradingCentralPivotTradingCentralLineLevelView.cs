/*
 * A line-level view for pivot levels that reuses the shared line layout and binds its
 * PriceLineView to the wrapped level's price, color and panel context. It differs from the plain
 * line view in two ways: it fills the line background with the level color through a
 * nullable-color converter, and it draws the line text in white.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral
{
    public class TradingCentralPivotTradingCentralLineLevelView : TradingCentralLineLevelViewBase
    {
        public TradingCentralPivotTradingCentralLineLevelView(Context context) : base(context) { }

        public TradingCentralPivotTradingCentralLineLevelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

        protected override void CreateBindings(BindingDescriptionSet<TradingCentralLineLevelViewBase, TradingCentralLevelWrapperViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // Both converters receive this view as their argument, while the plain line view
            // passes LineView to its color converter.
            bindingSet.BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.TradingCentralLevelViewModel.Price)
                .BindProperty(LineView, v => v.Color, vm => vm.TradingCentralLevelViewModel.LevelColor, new TargetLevelLineColorConverter(this))
                .BindProperty(LineView, v => v.BackgroundColor, vm => vm.TradingCentralLevelViewModel.LevelColor, new TargetLevelLineNullableColorConverter(this))
                .BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
        }
        
        protected override void ApplyStyles()
        {
            base.ApplyStyles();
            
            // This runs after the base has set the line parameters, and the white text is drawn
            // over the level-colored background bound in CreateBindings.
            LineView.FontColor = Color.White;
        }
    }
}
