/*
 * Specialises the base line-level view for a target level: on top of the base bindings it feeds
 * the line's price, colours and panel context from the wrapped level view model, and it forces
 * white text after the base styles.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Binding;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral
{
    [Register("ctrader.TradingCentralTargetLineLevelView")]
    public sealed class TradingCentralTargetLineLevelView : TradingCentralLineLevelViewBase
    {
        /// <summary>
        /// Both constructors only pass their arguments through to the base class.
        /// </summary>
        public TradingCentralTargetLineLevelView(Context context)
            : base(context)
        {
        }

        public TradingCentralTargetLineLevelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<TradingCentralLineLevelViewBase, TradingCentralLevelWrapperViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Color and BackgroundColor both come from LevelColor but through separate converters,
            // the second yielding a nullable colour for the background; PanelContext is nullified
            // when the bindings are disposed.
            bindingSet.BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.TradingCentralLevelViewModel.Price)
                      .BindProperty(LineView, v => v.Color,
                                    vm => vm.TradingCentralLevelViewModel.LevelColor,
                                    new TargetLevelLineColorConverter(LineView))
                      .BindProperty(LineView, v => v.BackgroundColor,
                                    vm => vm.TradingCentralLevelViewModel.LevelColor,
                                    new TargetLevelLineNullableColorConverter(LineView))
                      .BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
        }

        /// <summary>
        /// Calling base.ApplyStyles first and then setting FontColor means white overrides whatever
        /// font colour the base assigns.
        /// </summary>
        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            LineView.FontColor = Color.White;
        }
    }
}
