/*
 * Drives the header row of the trade history list, where six column titles each carry a sort
 * arrow. Tapping a column runs that column's sort command on the view model. The view model's
 * SortBy and SortingType values flow back to every header: only the column matching SortBy shows
 * its arrow, and that arrow points down when the sorting type is Descending. Title texts are set
 * in Localize, and three columns get end alignment when the view is attached.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Common.Domain.Application;
using Common.Domain.Trade.History;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.History.Header;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class HistoryHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IHistoryTabHeaderViewModelBase>
    {
        public HistoryHeaderRecyclerViewHolder(View itemView, CoreBinding.Binding.IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        /// <summary>
        /// Only NetPnL, OpeningTime and ClosingTime are end-aligned here. Symbol, Side and Size
        /// keep whatever title gravity the header view has by default.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            NetPnL.TitleTextGravity = ColumnContentGravity.End;
            OpeningTime.TitleTextGravity = ColumnContentGravity.End;
            ClosingTime.TitleTextGravity = ColumnContentGravity.End;
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IHistoryTabHeaderViewModelBase>, IHistoryTabHeaderViewModelBase> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each header is wired to its own sort command. What a repeated tap on the same column
            // does, such as reversing the order, is left to the view model.
            bindingSet
                .BindClick(Symbol, vm => vm.SortByTitleCommand)
                .BindClick(Side, vm => vm.SortBySideCommand)
                .BindClick(Size, vm => vm.SortBySizeCommand)
                .BindClick(NetPnL, vm => vm.SortByNetPnLCommand)
                .BindClick(OpeningTime, vm => vm.SortByOpeningTimeCommand)
                .BindClick(ClosingTime, vm => vm.SortByClosingTimeCommand);

            // All six headers observe the same SortBy value, so one change re-evaluates every
            // column. For example, SortBy = Size shows the arrow on Size and hides it on the other
            // five. The Side header is matched against Direction, not a Side option.
            bindingSet
                .BindOneWay(Symbol, (TableHeaderItemWithSortingIconView v, HistoryFilterSortByOptions value) =>
                {
                    SetArrowVisibility(v, value, HistoryFilterSortByOptions.Symbol);
                }, vm => vm.SortBy)
                .BindOneWay(Side, (TableHeaderItemWithSortingIconView v, HistoryFilterSortByOptions value) =>
                {
                    SetArrowVisibility(v, value, HistoryFilterSortByOptions.Direction);
                }, vm => vm.SortBy)
                .BindOneWay(Size, (TableHeaderItemWithSortingIconView v, HistoryFilterSortByOptions value) =>
                {
                    SetArrowVisibility(v, value, HistoryFilterSortByOptions.Size);
                }, vm => vm.SortBy)
                .BindOneWay(NetPnL, (TableHeaderItemWithSortingIconView v, HistoryFilterSortByOptions value) =>
                {
                    SetArrowVisibility(v, value, HistoryFilterSortByOptions.NetPL);
                }, vm => vm.SortBy)
                .BindOneWay(OpeningTime, (TableHeaderItemWithSortingIconView v, HistoryFilterSortByOptions value) =>
                {
                    SetArrowVisibility(v, value, HistoryFilterSortByOptions.OpeningTime);
                }, vm => vm.SortBy)
                .BindOneWay(ClosingTime, (TableHeaderItemWithSortingIconView v, HistoryFilterSortByOptions value) =>
                {
                    SetArrowVisibility(v, value, HistoryFilterSortByOptions.ClosingTime);
                }, vm => vm.SortBy);

            // SortingType is pushed to every header, including those whose arrow is hidden. An
            // arrow that becomes visible after a SortBy change therefore already points the
            // current way.
            bindingSet
                .BindOneWay(Symbol, new Action<TableHeaderItemWithSortingIconView, HistoryFilterSortingType>(SetArrowDirection), vm => vm.SortingType)
                .BindOneWay(Side, new Action<TableHeaderItemWithSortingIconView, HistoryFilterSortingType>(SetArrowDirection), vm => vm.SortingType)
                .BindOneWay(Size, new Action<TableHeaderItemWithSortingIconView, HistoryFilterSortingType>(SetArrowDirection), vm => vm.SortingType)
                .BindOneWay(NetPnL, new Action<TableHeaderItemWithSortingIconView, HistoryFilterSortingType>(SetArrowDirection), vm => vm.SortingType)
                .BindOneWay(OpeningTime, new Action<TableHeaderItemWithSortingIconView, HistoryFilterSortingType>(SetArrowDirection), vm => vm.SortingType)
                .BindOneWay(ClosingTime, new Action<TableHeaderItemWithSortingIconView, HistoryFilterSortingType>(SetArrowDirection), vm => vm.SortingType);
        }

        private static void SetArrowDirection(TableHeaderItemWithSortingIconView columnHeaderView, HistoryFilterSortingType value)
        {
            // Any sorting type other than Descending, including the default value, points the arrow up.
            columnHeaderView.ArrowPointsToBottom = value == HistoryFilterSortingType.Descending;
        }

        /// <summary>
        /// Visibility is a plain equality test, so at most one of the six headers shows its arrow.
        /// A SortBy value matching none of them hides every arrow.
        /// </summary>
        private static void SetArrowVisibility(TableHeaderItemWithSortingIconView columnHeaderView, HistoryFilterSortByOptions value, HistoryFilterSortByOptions valueToShowArrow)
        {
            columnHeaderView.IsArrowVisible = value == valueToShowArrow;
        }

        /// <summary>
        /// The Symbol title is resolved through IBrokerSpecificStringsProvider on each call, so its
        /// text depends on the registered provider. The other five titles come from fixed
        /// MobileStrings entries.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            Symbol.TitleText = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
            Size.TitleText = MobileStrings.Size;
            Side.TitleText = MobileStrings.Side;
            NetPnL.TitleText = MobileStrings.NetPL;
            OpeningTime.TitleText = MobileStrings.OpeningTime;
            ClosingTime.TitleText = MobileStrings.ClosingTime;
        }

        /// <summary>
        /// Each property calls FindViewById on every access, with no caching. The numeric ids must
        /// match the layout this holder is inflated with, or the lookups above fail.
        /// </summary>
        private TableHeaderItemWithSortingIconView Symbol { get => FindViewById<TableHeaderItemWithSortingIconView>(2131232593); }
        private TableHeaderItemWithSortingIconView Size { get => FindViewById<TableHeaderItemWithSortingIconView>(2131232592); }
        private TableHeaderItemWithSortingIconView Side { get => FindViewById<TableHeaderItemWithSortingIconView>(2131232594); }
        private TableHeaderItemWithSortingIconView NetPnL { get => FindViewById<TableHeaderItemWithSortingIconView>(2131232590); }
        private TableHeaderItemWithSortingIconView OpeningTime { get => FindViewById<TableHeaderItemWithSortingIconView>(2131232591); }
        private TableHeaderItemWithSortingIconView ClosingTime { get => FindViewById<TableHeaderItemWithSortingIconView>(2131232589); }
    }
}
