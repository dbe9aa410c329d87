using System;
using System.Collections.Generic;
using System.Globalization;
using Common.Domain.Symbols;
using Common.Domain.Trading.Signals.Common;
using Core.Binding.Core;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
    /// <summary>A level of a market idea: its price, whether it is a resistance or a support, and its colour.</summary>
    public sealed class TradingCentralLevelViewModel
    {
        public TradingCentralLevelViewModel(decimal price, TradingCentralLevelType type, TradingCentralLevelColor color)
        {
            Price = (double)price;
            TradingCentralLevelType = type;
            LevelColor = color;
        }

        public double Price { get; }
        public TradingCentralLevelType TradingCentralLevelType { get; }
        public TradingCentralLevelColor LevelColor { get; }
    }

    /// <summary>A market idea's level line on a chart panel.</summary>
    public class TradingCentralLevelWrapperViewModel : Mobile.ViewModels.Base.NotifyPropertyChangedBase
    {
        public TradingCentralLevelWrapperViewModel(TradingCentralLevelViewModel level, IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
        {
            TradingCentralLevelViewModel = level;
            PanelContext = panelContext;
            ColorsViewModel = colorsViewModel;
        }

        public TradingCentralLevelViewModel TradingCentralLevelViewModel { get; }
        public IPanelContext PanelContext { get; }
        public IChartColorsViewModel ColorsViewModel { get; }
    }

    /// <summary>The pivot of a market idea.</summary>
    public sealed class TradingCentralPivotLevelWrapperViewModel : TradingCentralLevelWrapperViewModel
    {
        public TradingCentralPivotLevelWrapperViewModel(TradingCentralLevelViewModel level, IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
            : base(level, panelContext, colorsViewModel)
        {
        }
    }

    /// <summary>The target level of a market idea, with its distance from the pivot; a tap opens the idea's sheet.</summary>
    public sealed class TradingCentralTargetLevelWrapperViewModel : TradingCentralLevelWrapperViewModel
    {
        public TradingCentralTargetLevelWrapperViewModel(TradingCentralLevelViewModel level, string pipsWithTitle, IPanelContext panelContext,
            IChartColorsViewModel colorsViewModel, Action showActionSheet)
            : base(level, panelContext, colorsViewModel)
        {
            PipsWithTitle = pipsWithTitle;
            ShowActionSheetCommand = new MobileCommand(showActionSheet);
        }

        public string PipsWithTitle { get; }
        public IMobileCommand ShowActionSheetCommand { get; }
    }

    public static class TradingCentralLevels
    {
        /// <summary>
        /// The lines of a market idea: the pivot, the target (coloured by the idea's direction, with its distance from
        /// the pivot in pips) and, when all are wanted, every resistance and support; otherwise only the first of each.
        /// </summary>
        public static List<TradingCentralLevelWrapperViewModel> Create(ITradingCentralTarget target, ISymbol symbol, bool displayAll,
            IPanelContext panelContext, IChartColorsViewModel colors, Action showActionSheet)
        {
            var levels = new List<TradingCentralLevelWrapperViewModel>
            {
                new TradingCentralPivotLevelWrapperViewModel(new TradingCentralLevelViewModel(target.Pivot, TradingCentralLevelType.Support, TradingCentralLevelColor.Object), panelContext, colors)
            };
            void Add(decimal[] prices, TradingCentralLevelType type)
            {
                for (var i = 0; i < (prices?.Length ?? 0) && (displayAll || i == 0); i++)
                    levels.Add(new TradingCentralLevelWrapperViewModel(new TradingCentralLevelViewModel(prices[i], type,
                        type == TradingCentralLevelType.Resistance ? TradingCentralLevelColor.Negative : TradingCentralLevelColor.Positive), panelContext, colors));
            }
            Add(target.ResistanceLevels, TradingCentralLevelType.Resistance);
            Add(target.SupportLevels, TradingCentralLevelType.Support);
            if (target.TargetPrice is decimal price)
            {
                var type = target.IsRising == false ? TradingCentralLevelType.Support : TradingCentralLevelType.Resistance;
                var pips = symbol?.DigitsInfo == null ? null
                    : Math.Round((price - target.Pivot) / symbol.DigitsInfo.PipSize, 1).ToString(CultureInfo.InvariantCulture) + " pips";
                levels.Add(new TradingCentralTargetLevelWrapperViewModel(new TradingCentralLevelViewModel(price, type,
                    target.IsRising == false ? TradingCentralLevelColor.Negative : TradingCentralLevelColor.Positive), pips, panelContext, colors, showActionSheet));
            }
            return levels;
        }
    }
}
