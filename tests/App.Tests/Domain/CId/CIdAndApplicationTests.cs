/*
 * Checks small account and application domain rules directly on their objects, with no container.
 * The tests cover how readiness combines across providers and stops being tracked after disposal,
 * and how connection status, profiles, tokens, alerts, tutorial steps, partner links and popup
 * states classify their values. They also show how a reverse exchange rate follows quote changes.
 * Two private helpers provide a settable quote source and a listener that counts rate-change
 * events.
 */
using System;
using System.Collections.Generic;
using App.Tests.Domain.Sessions;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.CId;
using Common.Domain.CId.Account;
using Common.Domain.CId.Account.InAppRules;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.PopupNotifications;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Tutorial;
using Core.Framework.Extension.Threading;
using Xunit;

namespace App.Tests.Domain.CId
{
    public class CIdAndApplicationTests
    {
        private sealed class Provider : ReadyStatusProviderBase
        {
            /// <summary>
            /// Lets the test switch readiness by assigning the base class's IsReady.
            /// </summary>
            public void Set(bool isReady) => IsReady = isReady;
        }

        [Fact]
        public void Ready_monitor_is_ready_only_while_all_its_providers_are()
        {
            var (a, b) = (new Provider(), new Provider());
            a.Set(true);
            // The monitor starts over one ready and one not-ready provider, so it starts not
            // ready.
            var monitor = new ReadyStatusMonitorFactory().Create(a, b);
            var changes = 0;
            monitor.IsReadyChanged += () => changes++;

            Assert.False(monitor.IsReady);
            b.Set(true);
            Assert.True(monitor.IsReady);
            a.Set(false);
            Assert.False(monitor.IsReady);
            // Two changes are counted, false to true and true to false; the handler was attached
            // after creation, so the initial state does not count.
            Assert.Equal(2, changes);
            // A monitor with no providers is ready.
            Assert.True(new ReadyStatusMonitor().IsReady);

            // After disposal the monitor stops following its providers, so a's change no longer
            // makes it ready.
            monitor.Dispose();
            a.Set(true);
            Assert.False(monitor.IsReady);
        }

        [Fact]
        public void Connection_status_counts_no_reason_as_a_manual_disconnect()
        {
            Assert.True(CIdMainConnectionStatus.DisconnectedWithNoReason.IsDisconnectedManually);
            Assert.True(new CIdMainConnectionStatus(DisconnectReason.Manually).IsDisconnectedManually);
            var lost = new CIdMainConnectionStatus(DisconnectReason.ConnectionError);
            Assert.Equal((CIdMainConnectionState.Disconnected, false), (lost.State, lost.IsDisconnectedManually));
            Assert.Equal(CIdLoginMethod.Token, CIdAuthMethod.OAuth.ToLoginMethod());
        }

        /// <summary>
        /// Builds a profile whose only varying parts are the ribbon rule's Enabled and Title.
        /// </summary>
        private static CIdUserProfile Profile(bool? enabled, string title) => new CIdUserProfile(1, "a@b.c", "nick", "token", true, DateTime.UtcNow, "en", null,
            new CIdUserProfileRulesRoot { Rules = new CIdUserProfileRules { RibbonRule = new CIdUserProfileRibbonRule { Enabled = enabled, Title = title } } }, false);

        [Fact]
        public void Profile_keeps_the_ribbon_only_when_it_is_enabled_and_titled()
        {
            Assert.Equal("Deposit now", Profile(true, "Deposit now").CIdUserProfileRibbonRule.Title);
            // A whitespace title counts as no title and drops the rule.
            Assert.Null(Profile(true, " ").CIdUserProfileRibbonRule);
            Assert.Null(Profile(false, "Deposit now").CIdUserProfileRibbonRule);
            Assert.Null(Profile(null, "Deposit now").CIdUserProfileRibbonRule);

            var profile = Profile(null, null);
            // Update takes the ribbon rule from the other profile, which has an enabled, titled
            // rule.
            profile.Update(Profile(true, "Deposit now"));
            Assert.NotNull(profile.CIdUserProfileRibbonRule);
        }

        [Fact]
        public void Auth_tokens_are_kept_per_login()
        {
            var storage = new CIdAuthTokenStorage();
            storage.SetAuthToken(1, "one");
            // A second set for the same login replaces the first, and clearing login 2 leaves
            // login 1 untouched.
            storage.SetAuthToken(1, "two");
            storage.SetAuthToken(2, "other");
            storage.ClearAuthToken(2);

            Assert.Equal(("two", null), (storage.GetAuthToken(1), storage.GetAuthToken(2)));
        }

        [Fact]
        public void Price_alert_takes_updates_only_for_its_own_id()
        {
            var alert = new CIdPriceAlert(DateTime.UtcNow, 7, "up", ConditionType.GreaterOrEqual, "EURUSD", 1.1m, QuoteType.Bid, true);
            var updates = 0;
            alert.Updated += () => updates++;

            // The update carries id 8, not 7, so it is ignored and raises no event.
            alert.UpdateFrom(new CIdPriceAlert(DateTime.UtcNow, 8, "other", ConditionType.LessOrEqual, "GBPUSD", 2m, QuoteType.Ask, false));
            Assert.Equal(("up", 0), (alert.AlertMessage, updates));
            alert.UpdateFrom(new CIdPriceAlert(DateTime.UtcNow, 7, "down", ConditionType.LessOrEqual, "EURUSD", 1m, QuoteType.Ask, false));
            // With the same id, the message and condition are taken and Updated fires once;
            // LessOrEqual shows as '≤'.
            Assert.Equal(("down", 1, '≤'), (alert.AlertMessage, updates, alert.ConditionType.ToChar()));
        }

        [Fact]
        public void Tutorial_steps_group_by_their_order()
        {
            Assert.True(((TutorialStep?)TutorialStep.TapXToClosePosition).IsStepAfterTradeAndTillCongratulations());
            Assert.True(((TutorialStep?)TutorialStep.FinancialMarketIsNowClosed).IsStepAfterTradeAndTillCongratulations());
            Assert.False(((TutorialStep?)TutorialStep.PositionIsNowOpen).IsStepAfterTradeAndTillCongratulations());
            // A null step belongs to neither group.
            Assert.False(((TutorialStep?)null).IsStepAfterTradeAndTillCongratulations());
            Assert.True(((TutorialStep?)TutorialStep.BuyTradeButton).IsSymbolOverviewStepBeforeTrade());
            Assert.False(((TutorialStep?)TutorialStep.NetProfitLossColumn).IsSymbolOverviewStepBeforeTrade());
        }

        [Fact]
        public void Partner_web_link_and_popup_final_state()
        {
            var partner = new PartnerInfo("https://ref", new[] { new RedirectDestination("miriNex Web", "https://web"), new RedirectDestination("Other", "https://other") });
            Assert.Equal("https://web", partner.GetMiriNexWebLink());
            // With no redirect destinations there is no web link, and the result is null.
            Assert.Null(new PartnerInfo("https://ref", new RedirectDestination[0]).GetMiriNexWebLink());

            Assert.False(PopupNotificationState.InProgress.IsFinalState());
            Assert.True(PopupNotificationState.Error.IsFinalState());
        }

        [Fact]
        public void Reverse_exchanger_divides_by_the_ask_and_keeps_the_last_one()
        {
            var quotesChanged = new Event<IQuotesChangedListener>(ThreadKind.Default);
            var symbol = FakeSymbol.Create(new Dictionary<string, object> { ["QuotesChangedEvent"] = quotesChanged, ["Name"] = "EURUSD" });
            var quotes = new Quotes();
            var exchanger = new ReverseAssetExchanger(symbol, quotes);
            var rateChanges = 0;
            exchanger.ExchangeRateChangedEvent.AddListener(new RateListener(() => rateChanges++));

            Assert.False(exchanger.CanExchange);
            quotes.Ask = 1.25m;
            Assert.True(exchanger.CanExchange);
            // Reverse exchange divides by the ask: 100 / 1.25 = 80.
            Assert.Equal(80m, exchanger.Exchange(100m));
            quotes.Ask = null;
            // With the ask gone, the last rate, 1 / 1.25 = 0.8, is still returned.
            Assert.Equal(0.8m, exchanger.GetExchangeRate());
            // Raising the symbol's quotes event once produces exactly one rate-change
            // notification.
            quotesChanged.ForEachListener(l => l.OnQuotesChanged(symbol, null));
            Assert.Equal(1, rateChanges);
            Assert.Equal(new[] { symbol }, exchanger.RelatedSymbols);
        }

        private sealed class Quotes : IShiftedQuotesProvider
        {
            public decimal? Ask;
            /// <summary>
            /// Returns a five-digit quote at the set ask, or null when no ask is set.
            /// </summary>
            public Quote? GetSpotQuote(ISymbol symbol, SpotPriceType spotPriceType) => Ask == null ? null : new Quote(new DigitsInfo(5), Ask.Value);
            public bool HasSpotQuote(ISymbol symbol, SpotPriceType spotPriceType) => Ask != null;
        }

        private sealed class RateListener : IExchangeRateChangedListener
        {
            private readonly Action _action;
            public RateListener(Action action) => _action = action;
            public void OnExchangeRateChanged(IAssetExchanger exchanger) => _action();
        }
    }
}
