/*
 * Three tests of the parts around the page, each built on fakes declared here. The first pushes an
 * item onto a bare back stack and checks how the full-screen progress and the action bar react.
 * The second fills the notification panel through two dispatchers and walks its queue through
 * priorities, bringing into view, a timed dismissal and closing. The third cycles the balance line
 * through its tabs. It also toggles a fake keyboard and the status panel setting to check when the
 * strip is visible.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using Common.Domain.PopupNotifications;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.Settings;
using Xunit;

namespace App.Tests.Start
{
    /// <summary>The main screen's parts around the page: their rules.</summary>
    public class MainScreenPartsTests
    {
        private sealed class UIThread : Dispatcher, IUIThreadDispatcher { public UIThread() : base("UI") { } }

        /// <summary>
        /// Separate from the UI dispatcher because the panel takes both; the test flushes this one
        /// after waiting out the dismiss interval.
        /// </summary>
        private sealed class MainThread : Dispatcher, IMainThreadDispatcher { public MainThread() : base("Main") { } }

        private sealed class Notification : SingleStatePopupNotificationBase
        {
            /// <summary>
            /// Only the success notification in the test is given an interval; the others get null.
            /// </summary>
            public Notification(IPopupNotificationService service, PopupNotificationState state, TimeSpan? dismiss = null) : base(service, state) => DismissInterval = dismiss;
            public override string Caption => "caption";
            public override string Description => "description";
            public override TimeSpan? DismissInterval { get; }
            /// <summary>
            /// Closes from the notification's own side, with force, unlike the card's close
            /// command.
            /// </summary>
            public void Close() => InvokeClosed(force: true);
        }

        private sealed class Keyboard : ValueSource<bool>, IKeyboardBasedHideBalanceLineValueSource
        {
            public bool Shown;
            public Keyboard() : base(ThreadKind.Default) { }
            /// <summary>
            /// The value source reads the flag when it recalculates; Toggle invalidates it so that
            /// listeners see the change.
            /// </summary>
            protected override bool CalculateValue() => Shown;
            public void Toggle() { Shown = !Shown; Invalidate(); }
            public void Dispose() { }
        }

        [Fact]
        public void Busy_screen_and_action_bar_follow_whether_a_page_is_on_the_back_stack()
        {
            var backStack = new UIThreadBackStack();
            var progress = new FullScreenProgressViewModel(backStack);
            // The action bar comes from the action bar tests' helper, built over the same back
            // stack.
            var actionBar = App.Tests.MainScreen.ActionBarTests.Bar(backStack);
            var changed = 0;
            progress.PropertyChanged += (_, e) => changed += e.PropertyName == nameof(progress.IsLoaderVisible) ? 1 : 0;
            // With an empty back stack both the shade and the loader show, and the bar has no
            // state.
            Assert.True(progress.IsShadeVisible && progress.IsLoaderVisible);
            Assert.Equal(ActionBarState.None, actionBar.State);

            backStack.Update(new IBackStackItem[] { new BackStackItem("1", new object()) });

            Assert.False(progress.IsShadeVisible || progress.IsLoaderVisible);
            // The loader flag changes exactly once for the first page.
            Assert.Equal(1, changed);
            Assert.Equal(ActionBarState.Visible, actionBar.State);
        }

        [Fact]
        public async Task Notifications_queue_newest_first_unless_lowest_priority_can_be_brought_into_view_closed_from_the_card_or_by_themselves_after_their_interval()
        {
            using var ui = new UIThread();
            using var main = new MainThread();
            var panel = new NotificationPanelViewModel(main, ui);
            var inProgress = new Notification(panel, PopupNotificationState.InProgress);
            var low = new Notification(panel, PopupNotificationState.Information);
            var success = new Notification(panel, PopupNotificationState.Success, TimeSpan.FromSeconds(1));
            INotificationsQueueViewModel Card() => panel.Notifications.Cast<INotificationsQueueViewModel>().SingleOrDefault();
            Assert.False(panel.IsVisible);

            // The in-progress notification is shown normally and the information one with lowest
            // priority, so the in-progress one stays current.
            panel.ShowNotification(inProgress);
            low.ShowWithLowestPriority();
            await ui.ExecuteAsync(() => { });
            Assert.Same(inProgress, Card().CurrentNotification);
            Assert.Equal(PopupNotificationState.InProgress, panel.State);

            // The success notification is the newest, so it becomes current and sets the panel's
            // state.
            success.Show();
            panel.ShowNotification(success);
            await ui.ExecuteAsync(() => { });
            Assert.Same(success, Card().CurrentNotification);
            Assert.Equal(PopupNotificationState.Success, panel.State);

            // Bringing a notification into view makes it current at once, without flushing a
            // dispatcher.
            panel.BringNotificationIntoViewNotification(inProgress);
            Assert.Same(inProgress, Card().CurrentNotification);
            // Waits past the one-second interval so the success notification can dismiss itself,
            // then flushes the main dispatcher.
            await Task.Delay(1500);
            await main.ExecuteAsync(() => { });
            // Closing the in-progress notification from the card leaves only the lowest-priority
            // one.
            Card().CloseCommand.Execute();
            Assert.Same(low, Card().CurrentNotification);
            Assert.Equal(PopupNotificationState.Information, panel.State);

            // The last notification closes itself, so the queue empties and the panel hides.
            low.Close();
            await ui.ExecuteAsync(() => { });
            Assert.Empty(panel.Notifications.Cast<object>());
            Assert.False(panel.IsVisible);
        }

        [Fact]
        public void Balance_line_taps_go_through_the_pages_and_back_to_the_first_and_the_strip_hides_while_the_keyboard_is_shown_or_the_balance_panel_is_off()
        {
            var keyboard = new Keyboard();
            var panelSetting = new ShowStatusPanelValueSource(new SettingsAndDialogTests.MemoryStorage());
            // Only the keyboard source and the panel setting matter here; the other dependencies
            // are null.
            var line = new PhoneBalanceLineViewModel(keyboard, panelSetting, null, null, null, null, (IBonusesPageViewModel)null);
            var visibilityChanges = 0;
            line.PropertyChanged += (_, e) => visibilityChanges += e.PropertyName == nameof(line.IsVisible) ? 1 : 0;
            Assert.Equal(BalanceLineState.Balance, line.State);

            // Taps once per tab and records the state and index after each tap; with five tabs the
            // last tap wraps to Balance at index 0.
            var states = Enumerable.Range(0, line.TabsCount).Select(_ => { line.SwitchToNextPageCommand.Execute(); return (line.State, line.SelectedTabIndex); }).ToArray();

            Assert.Equal(new[] { (BalanceLineState.BalanceInUsd, 1), (BalanceLineState.FreeMargin, 2), (BalanceLineState.TradingSessions, 3), (BalanceLineState.Bonuses, 4), (BalanceLineState.Balance, 0) }, states);
            Assert.True(line.IsVisible);
            _ = line.IsVisible;
            keyboard.Toggle();
            Assert.False(line.IsVisible);
            Assert.True(line.IsVisibleOnMainMenu);
            // Hiding for the keyboard raises IsVisible once, while the main-menu visibility stays
            // true.
            Assert.Equal(1, visibilityChanges);
            keyboard.Toggle();
            panelSetting.SetValue(false);
            // Keyboard hidden again and then the panel turned off: visible, then hidden, for three
            // changes in all.
            Assert.Equal((false, 3), (line.IsVisible, visibilityChanges));
            panelSetting.SetValue(true);
            Assert.True(line.IsVisible);
        }
    }
}
