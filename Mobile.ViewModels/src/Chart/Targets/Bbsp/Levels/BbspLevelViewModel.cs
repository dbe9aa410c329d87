/*
 * Turns a BBSP target's data into the level lines drawn on the chart. Create picks the levels by
 * the target's direction and skips prices that are absent. Every level gets the same symbol, panel
 * context, colors and tap action. Each level view model converts its price to double for drawing
 * and, except for the entry itself, works out its signed distance from the entry in pips.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Common.Domain.Symbols;
using Common.Domain.Trading.Signals;
using Common.Domain.Trading.Signals.Bbsp;
using Core.Binding.Core;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Levels
{
    public interface IBbspLevelViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        double Price { get; }
        BbspLevelType LevelType { get; }
        string Title { get; }
        string FormattedPips { get; }
        IMobileCommand TapCommand { get; }
        IPanelContext PanelContext { get; }
        IChartColorsViewModel ColorsViewModel { get; }
    }

    /// <summary>A level of a BBSP target on the chart: its price, kind, name and distance in pips from the entry.</summary>
    public sealed class BbspLevelViewModel : Mobile.ViewModels.Base.NotifyPropertyChangedBase, IBbspLevelViewModel
    {
        public BbspLevelViewModel(decimal price, BbspLevelType levelType, string title, decimal? entry, ISymbol symbol,
            IPanelContext panelContext, IChartColorsViewModel colorsViewModel, Action tap)
        {
            // The price becomes a double for the chart, but the pip distance below is worked out
            // from the decimal value.
            Price = (double)price;
            LevelType = levelType;
            Title = title;
            // Signed distance: (price − entry) / pip size, rounded to one decimal with halves
            // going to even. For example, a target at 1.1050 with entry 1.1000 and pip size 0.0001
            // gives 50, and a confirmation level at 1.0980 gives -20. The value is null for the
            // entry line, without an entry, or without DigitsInfo.
            FormattedPips = entry == null || symbol?.DigitsInfo == null || levelType == BbspLevelType.Entry ? null
                : Math.Round((price - entry.Value) / symbol.DigitsInfo.PipSize, 1).ToString(CultureInfo.InvariantCulture);
            PanelContext = panelContext;
            ColorsViewModel = colorsViewModel;
            // All the levels of a target share one tap action that takes no argument, so the
            // action does not learn which line was tapped.
            TapCommand = new MobileCommand(tap);
        }

        public double Price { get; }
        public BbspLevelType LevelType { get; }
        public string Title { get; }
        public string FormattedPips { get; }
        public IMobileCommand TapCommand { get; }
        public IPanelContext PanelContext { get; }
        public IChartColorsViewModel ColorsViewModel { get; }

        /// <summary>
        /// The level lines of a target: entry, stop (confirmation level) and targets of a long or short one; resistances
        /// and supports of a neutral one. Levels the target does not give are left out.
        /// </summary>
        public static List<IBbspLevelViewModel> Create(IBbspTargetData data, ISymbol symbol, IPanelContext panelContext,
            IChartColorsViewModel colorsViewModel, Action tap)
        {
            var levels = new List<IBbspLevelViewModel>();
            // A local helper that captures the data, symbol and shared arguments. It skips null
            // prices, so a missing level never becomes a line.
            void Add(decimal? price, BbspLevelType type, string title)
            {
                if (price != null)
                    levels.Add(new BbspLevelViewModel(price.Value, type, title, data.Entry, symbol, panelContext, colorsViewModel, tap));
            }
            // Neutral levels still receive data.Entry, so they show a pip distance only when the
            // data gives an entry.
            if (data.Direction == TargetDirection.Neutral)
            {
                Add(data.Resist, BbspLevelType.Resistance, "Resist");
                Add(data.Resist2, BbspLevelType.Resistance, "Resist2");
                Add(data.Resist3, BbspLevelType.Resistance, "Resist3");
                Add(data.Support, BbspLevelType.Support, "Support");
                Add(data.Support2, BbspLevelType.Support, "Support2");
                Add(data.Support3, BbspLevelType.Support, "Support3");
            }
            else
            {
                // The list order is entry, confirmation, target and alternative target, for those
                // that are given. TargetMax, TargetMin and Pivot are not drawn.
                Add(data.Entry, BbspLevelType.Entry, "Entry");
                Add(data.ConfirmationLevel, BbspLevelType.Stop, "Confirmation");
                Add(data.Target, BbspLevelType.Crucial, "Target");
                Add(data.TargetAlt, BbspLevelType.Crucial, "Alternative target");
            }
            return levels;
        }
    }
}
