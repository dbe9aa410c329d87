/*
 * Constructs the app's custom Android views, or inflates their layouts, on one Application
 * context, then finds their children by resource id and checks text, visibility, layout weight,
 * spans, gesture reporting, drag slop and icons. One test starts an activity and reads the view
 * its OnCreate set through a static field.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager2.Widget;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Help;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ViewPager;
using Mobile.Droid.miriNex.Views.GestureRecognizers;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Xunit;

namespace App.Tests.Droid
{
    /// <summary>011's own views, inflated from their layouts by the Android host stand-in.</summary>
    public class DroidViewsTests
    {
        /// <summary>
        /// One context shared by every test for building views, inflating layouts and starting
        /// activities.
        /// </summary>
        static readonly Context Context = new Application();

        [Fact]
        public void Manage_account_row_shows_its_title_and_hides_the_link_icon()
        {
            var row = new ManageAccountItemView(Context, null) { Title = "Live 1234", IsLinkIconVisible = false };
            // Setting IsLinkIconVisible to false and calling HideSubtitle both end as Gone
            // children.
            row.HideSubtitle();

            Assert.Equal("Live 1234", row.FindViewById<TextView>(Resource.Id.manage_account_item_title).Text);
            Assert.Equal(ViewStates.Gone, row.FindViewById<View>(Resource.Id.manage_account_item_end_drawable).Visibility);
            Assert.Equal(ViewStates.Gone, row.FindViewById<View>(Resource.Id.manage_account_item_subtitle).Visibility);
        }

        /// <summary>
        /// At 30 both divider and label show; at 100 the left side fills the bar and only the
        /// divider goes; at 0 both go. The weight equals the percentage.
        /// </summary>
        [Theory]
        [InlineData(30, ViewStates.Visible, ViewStates.Visible)]
        [InlineData(100, ViewStates.Gone, ViewStates.Visible)]
        [InlineData(0, ViewStates.Gone, ViewStates.Gone)]
        public void Percentage_bar_sets_weight_and_label_and_hides_divider_at_the_ends(int percent, ViewStates divider, ViewStates label)
        {
            var bar = new TwoSidePercentageControl(Context, null) { LeftPercentage = percent };

            var left = bar.FindViewById<FrameLayout>(Resource.Id.leftSideFrameLayout);
            Assert.Equal(percent, ((LinearLayout.LayoutParams)left.LayoutParameters).Weight);
            Assert.Equal($"{percent}%", bar.FindViewById<TextView>(Resource.Id.leftSideTextView).Text);
            Assert.Equal(label, bar.FindViewById<View>(Resource.Id.leftSideTextView).Visibility);
            Assert.Equal(divider, bar.FindViewById<View>(Resource.Id.controlDividerView).Visibility);
        }

        [Fact]
        public void Help_button_shows_its_click_area_once_its_activity_shows_it()
        {
            // Cleared first so a view left from an earlier run cannot pass the checks; the assert
            // depends on OnCreate having run by the time StartActivity returns.
            HelpActivity.Shown = null;
            Context.StartActivity(new Intent(Context, typeof(HelpActivity)));

            var help = HelpActivity.Shown;
            Assert.Equal(ViewStates.Visible, help.ClickArea.Visibility);
            Assert.True(help.FindViewById<Com.Airbnb.Lottie.LottieAnimationView>(Resource.Id.helpAnimationView).IsAnimating);
        }

        class HelpActivity : Activity
        {
            public static CopyHelpButtonView Shown;
            /// <summary>
            /// The help button is the activity's whole content and is kept in Shown for the test to
            /// read.
            /// </summary>
            protected override void OnCreate(Bundle savedInstanceState) => SetContentView(Shown = new CopyHelpButtonView(this, null));
        }

        [Fact]
        public void A_group_shows_and_hides_the_views_it_names_with_itself()
        {
            // Inflated without a parent; hiding the Group hides the views it references and no
            // others.
            var card = LayoutInflater.From(Context).Inflate(Resource.Layout.cardview_deal_details_time, null);
            var group = card.FindViewById<AndroidX.ConstraintLayout.Widget.Group>(Resource.Id.ExecutionTimeGroup);

            group.Visibility = ViewStates.Gone;

            Assert.Equal(ViewStates.Gone, card.FindViewById<View>(Resource.Id.ExecutionTimeTitleTextView).Visibility);
            Assert.Equal(ViewStates.Gone, card.FindViewById<View>(Resource.Id.ExecutionTimeValueTextView).Visibility);
            // The matching-time view is outside the group and stays visible.
            Assert.Equal(ViewStates.Visible, card.FindViewById<View>(Resource.Id.MatchingTimeValueTextView).Visibility);
            group.Visibility = ViewStates.Visible;
            Assert.Equal(ViewStates.Visible, card.FindViewById<View>(Resource.Id.ExecutionTimeValueTextView).Visibility);
        }

        [Fact]
        public void Close_filtered_positions_screen_holds_its_form_and_close_button()
        {
            var screen = LayoutInflater.From(Context).Inflate(Resource.Layout.CloseFilteredPositionsView, null);

            Assert.NotNull(screen.FindViewById<CloseFilteredPositionsFormView>(Resource.Id.CloseFilteredPositionsFormView));
            Assert.NotNull(screen.FindViewById<Button>(Resource.Id.CloseButton));
        }

        [Fact]
        public void Hyperlink_underlines_the_whole_text()
        {
            var link = new HyperlinkView(Context, null) { Text = "Terms" };

            var text = (ISpanned)link.TextFormatted;
            // Asks for every underline span over the whole text; exactly one must cover 0 to 5,
            // the length of "Terms".
            var underline = text.GetSpans(0, text.Length(), Java.Lang.Class.FromType(typeof(UnderlineSpan)));
            Assert.Single(underline);
            Assert.Equal((0, 5), (text.GetSpanStart(underline[0]), text.GetSpanEnd(underline[0])));
        }

        /// <summary>
        /// From a touch-down at (100, 100): (300, 110) moves mostly right, (110, 300) mostly down,
        /// (90, −100) mostly up.
        /// </summary>
        [Theory]
        [InlineData(300, 110, SwipeDirection.Right)]
        [InlineData(110, 300, SwipeDirection.Down)]
        [InlineData(90, -100, SwipeDirection.Up)]
        public void Swipe_listener_reports_the_direction_of_a_fling(float x, float y, SwipeDirection expected)
        {
            var swipes = new SwipeGestureListener();
            SwipeDirection? seen = null;
            swipes.Swiped += d => seen = d;
            var view = new View(Context);
            // The touch listener hands each event to the gesture detector, which reports flings to
            // the swipe listener.
            view.SetOnTouchListener(new OnTouchListener(new GestureDetector(Context, swipes)));

            view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 100, 100, 0));
            // The release comes 100 ms after the press at the case's point, which makes the pair a
            // fling.
            view.DispatchTouchEvent(MotionEvent.Obtain(0, 100, MotionEventActions.Up, x, y, 0));

            Assert.Equal(expected, seen);
        }

        [Fact]
        public void Pager_drag_needs_eight_times_the_touch_slop()
        {
            var pager = new ViewPager2(Context);
            // The slop sits in RecyclerView's private mTouchSlop, so Java reflection reads it from
            // the pager's inner RecyclerView, its first child.
            var slop = Java.Lang.Class.FromType(typeof(AndroidX.RecyclerView.Widget.RecyclerView)).GetDeclaredField("mTouchSlop");
            slop.Accessible = true;
            var inner = (AndroidX.RecyclerView.Widget.RecyclerView)pager.GetChildAt(0);
            var before = ((Java.Lang.Integer)slop.Get(inner)).IntValue();

            pager.ReduceDragSensitivity();

            // ReduceDragSensitivity multiplies the inner slop by 8.
            Assert.Equal(before * 8, ((Java.Lang.Integer)slop.Get(inner)).IntValue());
        }

        [Fact]
        public void Money_slider_puts_its_thumb_at_the_value_within_its_bounds_and_at_the_start_when_they_meet()
        {
            var slider = new MoneySliderWithMinValue(Context, null) { MinValue = 0, MaxValue = 1000, Value = 250 };
            Assert.Equal(1250, slider.Progress);

            // When the minimum meets the maximum the thumb goes to the start.
            slider.MinValue = 1000;
            Assert.Equal(0, slider.Progress);
        }

        [Fact]
        public void A_sell_limit_order_is_marked_with_the_limit_icon_as_a_buy_limit_is()
        {
            // Both order types must give the very same bitmap instance.
            Assert.Same(OrderTypeWithTradeSideToImageConverter.ToBitmap(Context, PendingOrderTypeWithTradeSide.BuyLimit),
                OrderTypeWithTradeSideToImageConverter.ToBitmap(Context, PendingOrderTypeWithTradeSide.SellLimit));
        }
    }
}
