/*
 * Drives demo deposits and withdrawals through the funds screen's view models after a full
 * sign-in, then checks both the account held by Hub and what the forms and lists show.
 * SignedInFunds signs in and waits for the trading server to reach Authenticated. Only then does
 * it build the funds view model on the main thread; its first tab is the deposit form and its
 * second is the withdrawal form. View-model work goes through OnMain, which runs a function on the
 * main thread and returns its result, and Until waits for the asynchronous replies.
 */
using System.Linq;
using System.Threading.Tasks;
using App.Tests.Chat;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.FundsManagement;
using Common.Domain.Repositories.Account;
using Common.Domain.Trade;
using Common.Domain.Transactions;
using Common.Domain.User;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Xunit;

namespace App.Tests.Funds
{
    /// <summary>Demo deposits and withdrawals through the funds app's view models, against the stand-in's trading server.</summary>
    public class DemoFundsTests : AppAgainstHub
    {
        private async Task<(FundsManagementViewModel, IConnectionManager)> SignedInFunds()
        {
            var manager = Resolve<IConnectionManager>();
            await SignIn();
            await Until(() => manager.Server.State == ConnectionState.Authenticated);
            var (accounts, service) = (Resolve<ICurrentTraderAccountProvider>(), Resolve<IDemoFundsService>());
            return (OnMain(() => new FundsManagementViewModel(accounts, service)), manager);
        }

        [Fact]
        public async Task A_demo_deposit_and_a_withdrawal_change_the_accounts_balance_and_one_over_the_balance_is_refused()
        {
            var account = Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 1000m, 100, false);
            var (funds, _) = await SignedInFunds();
            var deposit = ((DepositTabViewModel) funds.TabViewModelCollection[0]).DepositDemoViewModel;
            var withdrawal = ((WithdrawalTabViewModel) funds.TabViewModelCollection[1]).WithdrawalDemoViewModel;
            Assert.Equal(EnvironmentType.Demo, ((DepositTabViewModel) funds.TabViewModelCollection[0]).EnvironmentType);

            // The form tells its view of the new balance (the account's update), and redraws not the amount it cleared.
            var told = new System.Collections.Concurrent.ConcurrentQueue<string>();
            deposit.PropertyChanged += (_, e) => told.Enqueue(e.PropertyName);
            // The lambdas end with a value only because OnMain takes a function. The amount and
            // comment are set before Execute so the request carries them.
            OnMain(() => { deposit.Amount = 250.5m; deposit.Comment = "top up"; deposit.ApplyCommand.Execute(); return 0; });
            // The deposit is asynchronous: the form's balance becomes 1,250.50, the amount field
            // is cleared to null and BalanceFormatted is announced.
            await Until(() => deposit.BalanceAmount == 1250.5m && deposit.Amount == null && told.Contains(nameof(deposit.BalanceFormatted)));
            // No change was announced with an empty property name.
            Assert.DoesNotContain(told, p => string.IsNullOrEmpty(p));
            // The held balance is a whole number of hundredths, so 1,250.50 is held as 125050.
            Assert.Equal((125050L, null, "1,250.50 USD"), (account.Balance, deposit.Amount, deposit.BalanceFormatted));

            OnMain(() => withdrawal.Amount = 1300m);
            // 1,300 is over the 1,250.50 available, so the error sits under Amount and the command
            // is disabled before anything is sent.
            Assert.Equal(MobileStrings.FundsManagement_AmountExceedsAvailable, withdrawal.Errors[nameof(withdrawal.Amount)]);
            Assert.False(OnMain(() => withdrawal.ApplyCommand.CanExecute()));

            OnMain(() => { withdrawal.Amount = 1250.5m; withdrawal.ApplyCommand.Execute(); return 0; });
            // Withdrawing the whole 1,250.50 leaves nothing available and a held balance of 0.
            await Until(() => withdrawal.AvailableForWithdrawalAmount == 0m);
            Assert.Equal(0L, account.Balance);
        }

        [Fact]
        public async Task Tabs_made_before_the_sign_in_list_the_deposits_and_the_bonus_and_again_after_an_account_switch()
        {
            // The demo account carries a 50 bonus besides its 1,000 deposit, while the account at
            // the other broker has only its 300 deposit.
            var demo = Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 1000m, 100, false, bonus: 50m);
            var other = Hub.AddAccount("ann@example.com", "OtherBroker", "USD", 300m, 100, false);
            // The trade app's tabs are made (and ask for the list) before the trading sign-in.
            var repository = Resolve<ILazyTransactionRepository>();
            var now = ViewModels.TradeApp.WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>();
            var (transactions, bonuses) = (new TransactionsTabViewModel(repository, now), new BonusesTabViewModel(repository, null, now));
            var (funds, manager) = await SignedInFunds();
            var deposit = ((DepositTabViewModel) funds.TabViewModelCollection[0]).DepositDemoViewModel;

            OnMain(() => { deposit.Amount = 250m; deposit.ApplyCommand.Execute(); return 0; });

            // After the 250 deposit the list holds two rows, newest first: the new deposit, then
            // the opening 1,000. The bonus is listed on the bonuses tab rather than here.
            await Until(() => OnMain(() => transactions.Items.Count) == 2);
            Assert.Equal(new[] { "250.00", "1000.00" }, OnMain(() => transactions.Items.Select(i => i.AmountText).ToArray()));
            var bonus = OnMain(() => bonuses.Items.Single());
            // The bonus is typed as a non-withdrawable balance deposit.
            Assert.Equal((50m, ChangeBalanceType.BalanceDepositNonWithdrawableBonus), (bonus.Transaction.Amount, bonus.Type));

            // Switching to the other account shows its single row, and switching back shows the
            // demo's two rows again. Each wait also checks that the server reports that login as
            // current.
            foreach (var (account, rows) in new[] { (other, 1), (demo, 2) })
            {
                OnMain(() => manager.LoginToServer(Resolve<ILoginableLinkedAccountRepository>().FindTraderAccount(account.Login)));
                await Until(() => OnMain(() => transactions.Items.Count) == rows && manager.Server.CurrentTraderAccount?.TraderLogin == account.Login);
            }
            // DepositText totals the demo account's deposits: 1,000 + 250 = 1250.00.
            Assert.Equal("1250.00", OnMain(() => transactions.DepositText));
        }

        [Fact]
        public async Task The_trading_server_refuses_a_withdrawal_above_the_balance_it_holds_and_the_form_shows_its_reason()
        {
            var account = Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 100m, 100, false);
            var (funds, _) = await SignedInFunds();
            var withdrawal = (WithdrawalDemoViewModel) ((WithdrawalTabViewModel) funds.TabViewModelCollection[1]).WithdrawalDemoViewModel;
            // The broker takes money out before the app hears of it: the form still allows 100.
            account.Balance = 4000;

            // The form still allows 60 out of its 100, but the server holds only 40.00 (4000
            // hundredths), so it refuses.
            OnMain(() => { withdrawal.Amount = 60m; withdrawal.ApplyCommand.Execute(); return 0; });

            await Until(() => withdrawal.Error != null);
            // The server's reason becomes the form's Error, and the entered amount is kept.
            Assert.Equal(("The amount exceeds the balance", 60m), (withdrawal.Error, withdrawal.Amount));
            // Nothing was taken from the held balance.
            Assert.Equal(4000L, account.Balance);
        }
    }
}
