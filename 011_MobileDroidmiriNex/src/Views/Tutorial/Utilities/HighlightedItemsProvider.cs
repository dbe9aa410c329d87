/*
 * Maps a tutorial step to the views its overlay should frame, each with four margin values, a
 * highlight drawable and a flag. Views come from three places: the prospective top fragment's tree
 * through the back stack adapter, the activity's whole hierarchy, or a fixed child of the toolbar.
 * A failed lookup isn't dropped. It leaves a HighlightedItem holding a null view, and
 * ToScreenHighlightedItem turns such an item into null. A step without a case gets an empty array.
 */
using Android.Views;
using AndroidX.AppCompat.Widget;
using Common.Domain.Tutorial;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.Tutorial.Models;
using Mobile.ViewModels.Services.Navigation.BackStack;
using System;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
    public static class HighlightedItemsProvider
    {
        /// <summary>
        /// Index of the toolbar child that is treated as the drawer button. Adding or reordering
        /// toolbar children moves the highlight to another child.
        /// </summary>
        private const int DrawerButtonIndex = 1;

        public static HighlightedItem[] Get(TutorialStep tutorialStep, MainActivity mainActivity)
        {
            // This is null when mainActivity is null, and then every fragment-based GetView call
            // returns null.
            var fragmentManagerAdapter = mainActivity?.FragmentManagerAdapterForTutorial;
      
            switch (tutorialStep)
            {
                case TutorialStep.My_Forex_Live_Account:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.watchlistRecyclerView, fragmentManagerAdapter), 16, 16, 6, 0, Resource.Drawable.orange_rectange_selection_highlight, true),
                    };
                // Two frames for one step. The negative values widen each frame past its view,
                // because ToScreenHighlightedItem subtracts the margins from the size.
                case TutorialStep.Top_Bars:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.instrumentContainer, fragmentManagerAdapter), 0, -4, -4, -2, Resource.Drawable.orange_rectange_selection_highlight, true),
                        new HighlightedItem(GetView(Resource.Id.accountContainer, fragmentManagerAdapter), -2, -4, -4, -4, Resource.Drawable.orange_rectange_selection_highlight, true)
                    };
                case TutorialStep.Chart:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.chartContainer, fragmentManagerAdapter), 4, 4, 4, 4, Resource.Drawable.orange_rectange_selection_highlight, true),
                    };
                // The sell and buy containers get triangle drawables that point different ways,
                // each drawn 10 units beyond its container on every side.
                case TutorialStep.Watchlist_BuyAndSell:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.sellContainer, fragmentManagerAdapter), -10, -10, -10, -10, Resource.Drawable.orange_triangle_highlight, true),
                        new HighlightedItem(GetView(Resource.Id.buyContainer, fragmentManagerAdapter), -10, -10, -10, -10, Resource.Drawable.orange_triangle_highlight_down, true)
                    };
                // The Sell step frames the buy container, and the Buy step below frames the sell
                // container, each with the drawable that container uses above.
                case TutorialStep.Sell:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.buyContainer, fragmentManagerAdapter), -10, -10, -10, -10, Resource.Drawable.orange_triangle_highlight_down, true),
                    };
                case TutorialStep.Buy:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.sellContainer, fragmentManagerAdapter), -10, -10, -10, -10, Resource.Drawable.orange_triangle_highlight, true),
                    };
                case TutorialStep.Volume:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.quickOrderGrid, fragmentManagerAdapter), -4, -4, -2, -2, Resource.Drawable.orange_rectange_selection_highlight, true),
                    };
                // Four steps share one frame around the instrument details container.
                case TutorialStep.PendingOrders:
                case TutorialStep.StopOrders:
                case TutorialStep.ExpireList:
                case TutorialStep.ExpireDate:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.instrumentDetailsContainer , fragmentManagerAdapter), -4, -4, -4, -4, Resource.Drawable.orange_rectange_selection_highlight, true),
                    };
                // A single drawer button frame. Open_Switch_Bar returns the same item, and
                // Switcher_and_Order_Chart pairs it with an order button frame.
                case TutorialStep.Explanation_Intosed:
                    return new[]
                    {
                        GetDrawerButton(mainActivity)
                    };
                case TutorialStep.Stop_Order_Button_Hightlight:
                case TutorialStep.Limit_Order_Button_Hightlight:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.trade, fragmentManagerAdapter), 4, 4, 4, 4, Resource.Drawable.orange_rectange_selection_highlight, true),
                    };
                // This search covers the whole activity hierarchy, not just the top fragment. It
                // is the only entry here built with false as the last argument.
                case TutorialStep.Market_Order_Button_Highlight:
                    return new[]
                    {
                        new HighlightedItem(GetViewFromActivity(Resource.Id.quickOrderButton, mainActivity), 0, 0, -4, -4, Resource.Drawable.orange_rectange_selection_highlight, false),
                    };
                case TutorialStep.Order_Button_Highlight:
                case TutorialStep.Take_Profit_and_Stop_Loss_Highlight:
                    return new[]
                    {
                        new HighlightedItem(GetViewFromActivity(Resource.Id.orderButton, mainActivity), -4, -4, -4, -4, Resource.Drawable.orange_rectange_selection_highlight, true),
                    };
                case TutorialStep.Swap_Switcher_Position:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.switchersContainer , fragmentManagerAdapter), -4, -4, -4, -4, Resource.Drawable.orange_rectange_selection_highlight, true),
                        new HighlightedItem(GetView(Resource.Id.swipeContainer , fragmentManagerAdapter), 0, 0, 0, 0, Resource.Drawable.orange_rectange_selection_highlight, true)
                    };
                case TutorialStep.Open_Switch_Bar:
                    return new[]
                    {
                        GetDrawerButton(mainActivity)
                    };
                case TutorialStep.Switcher_Order_Type:
                    return new[]
                    {
                        new HighlightedItem(GetViewFromActivity(Resource.Id.orderButton, mainActivity), -4, -4, -4, -4, Resource.Drawable.orange_rectange_selection_highlight, true),
                        new HighlightedItem(GetViewFromActivity(Resource.Id.orderTypeForMarketOrderLayout, mainActivity), -4, 0, -4, -4, Resource.Drawable.orange_rectange_selection_highlight, true),
                    };
                // Two sources in one array: the toolbar child and an activity-level view. Either
                // one may hold a null view on its own.
                case TutorialStep.Switcher_and_Order_Chart:
                    return new[]
                    {
                        GetDrawerButton(mainActivity),
                        new HighlightedItem(GetViewFromActivity(Resource.Id.orderButton, mainActivity), -4, -4, -4, -4, Resource.Drawable.orange_rectange_selection_highlight, true)
                    };
                case TutorialStep.SL_TP_Toggle_Highlight:
                case TutorialStep.Highlight_and_Toggle_SL_and_TP:
                    return new[]
                    {
                        new HighlightedItem(GetViewFromActivity(Resource.Id.orderTypeForMarketOrderLayout, mainActivity), -4, 0, -4, -4, Resource.Drawable.orange_rectange_selection_highlight, true),
                    };
                // Any step without a case highlights nothing.
                default:
                    return Array.Empty<HighlightedItem>();
            }
        }

        /// <summary>
        /// A null adapter gives a null view instead of throwing.
        /// </summary>
        private static View GetView(int highlightedItemId, IBackStackViewsManagerAdapter fragmentManagerAdapter)
        {
            if (fragmentManagerAdapter == null)
            {
                return null;
            }

            return fragmentManagerAdapter.FindViewById<View>(highlightedItemId);
        }

        /// <summary>
        /// A null activity, or an id it doesn't contain, gives null.
        /// </summary>
        private static View GetViewFromActivity(int highlightedItemId, MainActivity activity)
        {
            return activity?.FindViewById<View>(highlightedItemId);
        }

        private static HighlightedItem GetDrawerButton(MainActivity mainActivity)
        {
            // The as-cast gives null when the toolbar id is missing or resolves to another view
            // type.
            var view = GetViewFromActivity(Resource.Id.toolBar, mainActivity) as Toolbar;
            // GetChildAt returns null for an index past the child count. The result is still
            // wrapped in a HighlightedItem.
            var drawerLayoutViewContent = view?.GetChildAt(DrawerButtonIndex);

            return new HighlightedItem(drawerLayoutViewContent, 4, 4, 4, 4, Resource.Drawable.orange_rectange_selection_highlight, true);
        }
    }
}
