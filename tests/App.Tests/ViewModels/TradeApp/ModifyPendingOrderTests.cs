/*
 * Opens the modify screen for a pending sell stop-limit order through its factory and edits it. It
 * then checks what the command factory and service receive, along with the progress and navigation
 * that follow the command's Done or Error event. The command that the factory fake returns is the
 * one handed to the service, and raising events on it drives the screen as a reply would.
 */
using System;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Protection;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Services.Navigation;
using App.Tests.Domain.Trading;
using Xunit;
using static App.Tests.ViewModels.TradeApp.TradeFakes;

namespace App.Tests.ViewModels.TradeApp
{
    public class ModifyPendingOrderTests
    {
        private readonly ITradeCommandFactory _factory = CommandFactory();
        private readonly ITradingCommandService _service = Fake.Of<ITradingCommandService>();
        private readonly INavigationService _navigation = Fake.Of<INavigationService>();

        private ModifyPendingOrderViewModel Screen(IOrder order) =>
            new ModifyPendingOrderViewModelFactory(_factory, _service, _navigation, null).Create(order);

        /// <summary>
        /// The order holds 30000 over a lot size of 100000, which is 0.3 lots. Its take profit is
        /// 0.00500 below its sell entry, which at 0.0001 per pip is 50 pips. Its slippage of 3
        /// gives it a limit range.
        /// </summary>
        private static IOrder StopLimitOrder() => Fake.Of<IOrder>(("Id", 12L), ("Symbol", Symbol()), ("SymbolName", "EURUSD"),
            ("TradeSide", TradeSide.Sell), ("OrderType", OrderType.StopLimit), ("EntryPrice", 1.09000m),
            ("CurrentSize", Size.FromVolume(30000, 100000)), ("TakeProfit", (decimal?)1.08500m), ("SlippageInPips", (decimal?)3m),
            ("StopTriggerMethod", (OrderTriggerMethod?)OrderTriggerMethod.Opposite));

        [Fact]
        public void Modifying_sends_the_changed_order_shows_progress_and_closes_when_done()
        {
            var screen = Screen(StopLimitOrder());
            Assert.Equal(0.3m, screen.SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Value);
            Assert.True(screen.TakeProfitViewModel.IsEnabled);
            Assert.Equal(50m, screen.TakeProfitViewModel.PipsValue); // from the take profit price: 50 pips below the entry
            Assert.True(screen.HasLimitRange);

            screen.EntryPriceViewModel.Price = 1.08900m;
            screen.SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Value = 0.5m;
            screen.ModifyCommand.Execute();

            // Arguments are read by position: 1 is the new entry, 2 the new size (0.5 lots, or
            // volume 50000), 4 the kept trigger, 6 the take profit, still a relative 50 pips after
            // the entry moved, and 7 the unchanged slippage.
            var args = LastCall(_factory, "ModifyOrderCommand");
            Assert.Equal(1.08900m, args[1]);
            Assert.Equal(Size.FromVolume(50000, 100000), args[2]);
            Assert.Equal(OrderTriggerMethod.Opposite, args[4]);
            Assert.Equal(TakeProfitProtection.FromRelativeTakeProfit(50), args[6]);
            Assert.Equal(3m, args[7]);
            // While the command runs, the progress bar shows and the modify command is disabled,
            // which blocks a second send.
            Assert.True(screen.IsNeedToShowProgressBar);
            Assert.False(screen.ModifyCommand.CanExecute());

            var command = (ITradeCommand)LastCall(_service, "ExecuteCommandWithNotification")[0];
            // Raising Done with the command itself ends the progress and closes the screen.
            Fake.Get(command).Raise("Done", command);

            Assert.False(screen.IsNeedToShowProgressBar);
            Assert.Contains(Fake.Get(_navigation).Calls, c => c.Name == "GoBack");
        }

        [Fact]
        public void A_failed_command_keeps_the_screen_open()
        {
            var screen = Screen(StopLimitOrder());
            // Cancelling goes through the same execution path as modifying.
            screen.CancelCommand.Execute();

            var command = (ITradeCommand)LastCall(_service, "ExecuteCommandWithNotification")[0];
            Assert.NotNull(LastCall(_factory, "CancelOrderCommand"));
            // An Error with no details ends the progress and re-enables cancelling, but it leaves
            // the screen open for another try.
            Fake.Get(command).Raise("Error", command, null);

            Assert.False(screen.IsNeedToShowProgressBar);
            Assert.True(screen.CancelCommand.CanExecute());
            Assert.DoesNotContain(Fake.Get(_navigation).Calls, c => c.Name == "GoBack");
        }
    }
}
