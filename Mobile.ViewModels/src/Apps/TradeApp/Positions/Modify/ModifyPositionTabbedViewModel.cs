/*
 * Builds an open position's tabbed screen from four tabs that each take the position plus the
 * services they need. The order of the array is the order of the tabs. Disposing the screen
 * disposes every tab that is disposable, which releases the position and deal subscriptions they
 * hold.
 */
using System;
using Common.Domain.Trading.Positions;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
    /// <summary>An open position's screen: main (double, reverse, close), protection, details and chart tabs.</summary>
    [Export(typeof(ModifyPositionTabbedViewModel), InstanceKind.PerDependency)]
    public class ModifyPositionTabbedViewModel : TabbedPageViewModelBase, IDisposable
    {
        /// <summary>
        /// The main and protection tabs get the whole service bundle, while the details and chart
        /// tabs get only the pieces they use.
        /// </summary>
        public ModifyPositionTabbedViewModel(IPosition position, ModifyPositionServices services)
            : base(new ITabViewModel[]
            {
                new ModifyPositionMainTabViewModel(position, services),
                new ModifyPositionProtectTabViewModel(position, services),
                new ModifyPositionDetailsTabViewModel(position, services.LightDealRepository),
                new ModifyPositionChartTabViewModel(position, services.FullScreenChartFactory, services.FavoritePeriods, services.NavigationService),
            })
        {
            Position = position;
        }

        public IPosition Position { get; }

        public override string AnalyticScreenId => "ModifyPosition";

        public void Dispose()
        {
            // Tabs that are not IDisposable are skipped.
            foreach (var tab in TabViewModelCollection)
                (tab as IDisposable)?.Dispose();
        }
    }
}
