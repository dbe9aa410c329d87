/*
 * Renders one BBSP level as a horizontal price line by binding an IBbspLevelViewModel onto the
 * PriceLineView inflated from the layout. The price and panel context are copied across one way.
 * The level type is turned into line, font and background colours through converters, and the
 * background also depends on the configured chart background colour. ApplyStyles sets the line's
 * default stroke parameters and a white font.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Binding.BindingContext;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp
{
    [Register("ctrader.BbspLineLevelView")]
    public class BbspLineLevelView : BindableConstraintView<BbspLineLevelView, IBbspLevelViewModel>
    {
        public BbspLineLevelView(Context context) : base(context, null)
        {
        }

        public BbspLineLevelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.bbsp_line_level;
        private PriceLineView LineView => FindViewById<PriceLineView>(Resource.Id.lineView);

        protected override void CreateBindings(BindingDescriptionSet<BbspLineLevelView, IBbspLevelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.Price);
            bindingSet.BindProperty(LineView,
                v => v.Color,
                vm => vm.LevelType,
                new BbspTargetLevelTypeToLineColorConverter(LineView));

            bindingSet.BindProperty(LineView,
                v => v.FontColor,
                vm => vm.LevelType,
                BbspTargetLevelTypeToLineFontColorConverter.Instance);

            bindingSet.BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
            // The background binding combines two sources, the level type and the configured
            // background Argb, into one Color through the combiner, so a change in either source
            // recomputes it.
            bindingSet.BindOneWayCombining<BbspLineLevelView, IBbspLevelViewModel, PriceLineView, BbspLevelType, Argb, Color>(LineView,
                (v, color) => v.BackgroundColor = color,
                new BbspTargetLevelTypeToLineBackgroundColorCombiner(LineView),
                vm => vm.LevelType,
                vm => vm.ColorsViewModel.Configuration.Background);
        }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            var defaultLineWidthInPixels = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
            // The line starts transparent, with the pixel width reported by
            // DefaultLineWidthProvider; 6f is passed as the third LineParameters argument.
            LineView.LineParameters = new LineParameters(Color.Transparent, defaultLineWidthInPixels, 6f);

            // White is set directly here, separately from the FontColor binding to the level type
            // converter.
            LineView.FontColor = Color.White;
        }

        private bool DoNotMoveRegion => throw new InvalidOperationException();
    }
}
