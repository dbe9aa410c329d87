/*
 * Shows a target level as two child views taken from one layout: a line view and a details badge.
 * The line view receives the whole wrapper as its data context. The details view gets separate
 * values through one-way bindings: the panel context, level type, price, pips text and the
 * action-sheet command. With these it places itself at the price and runs the command when it is
 * tapped.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral
{
    public class TradingCentralTargetLevelView : BindableConstraintView<TradingCentralTargetLevelView, TradingCentralTargetLevelWrapperViewModel>
    {
        /// <summary>
        /// Both children are looked up by id every time these properties are read, so they can only
        /// be used after the layout named by LayoutId has been inflated.
        /// </summary>
        private TradingCentralTargetLineLevelView TargetLineLevelView => FindViewById<TradingCentralTargetLineLevelView>(Resource.Id.targetLineLevelView);
        
        private TradingCentralTargetLineDetailsView TargetLineDetailsView => FindViewById<TradingCentralTargetLineDetailsView>(Resource.Id.targetLineDetailsView);
        
        protected override int LayoutId => Resource.Layout.view_trading_central_target_level;
        
        public TradingCentralTargetLevelView(Context context) : base(context, null) { }

        public TradingCentralTargetLevelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }
        
        protected override void CreateBindings(BindingDescriptionSet<TradingCentralTargetLevelView, TradingCentralTargetLevelWrapperViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // The line view receives the same wrapper object as its data context. The details view
            // gets the pips text already combined with its title through PipsWithTitle.
            bindingSet.BindDataContext(TargetLineLevelView, vm => vm)
                .BindOneWayNullifyOnDispose(TargetLineDetailsView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                .BindOneWay(TargetLineDetailsView, (v, value) => v.TradingCentralLevelType = value, vm => vm.TradingCentralLevelViewModel.TradingCentralLevelType)
                .BindOneWay(TargetLineDetailsView, (v, value) => v.Price = value, vm => vm.TradingCentralLevelViewModel.Price)
                .BindOneWay(TargetLineDetailsView, (v, value) => v.Pips = value, vm => vm.PipsWithTitle)
                .BindOneWay(TargetLineDetailsView, (v, value) => v.SelectCommand = value, vm => vm.ShowActionSheetCommand);
        }
    }
}
