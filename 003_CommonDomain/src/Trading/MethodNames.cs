/*
 * String constants naming the user-interface origins of actions, such as windows, charts, trade
 * watch and blotter entries, plus ways a tutorial was shown. As const fields, their values are
 * compiled into every assembly that uses them, so changing a string needs those assemblies rebuilt
 * to take effect; renaming a constant leaves the runtime values as they are.
 */
using System;

namespace Common.Domain.Trading
{
	public static class MethodNames
	{
		/// <summary>
		/// Origins for placing a new order: the order window and quick trading on the chart.
		/// </summary>
		public const string OrderWindow = "orderWindow";
		public const string ChartQuickTrading = "chartQT";

		/// <summary>
		/// Position-modification origins; the part after the underscore marks the action taken
		/// (Reverse, Double or Close) from the window, trade watch or chart.
		/// </summary>
		public const string ModifyPositionWindow = "modifyPositionWindow";
		public const string ModifyPositionWindowReverse = "modifyPositionWindow_Reverse";
		public const string ModifyPositionWindowDouble = "modifyPositionWindow_Double";
		public const string ModifyPositionWindowClose = "modifyPositionWindow_Close";
		public const string TradeWatch = "tradeWatch";
		public const string TradeWatchClose = "tradeWatch_Close";
		public const string ModifyPositionOnChartClose = "modifyPositionOnChart_Close";
		public const string ModifyPositionOnChartDouble = "modifyPositionOnChart_Double";
		public const string ModifyPositionOnChartReverse = "modifyPositionOnChart_Reverse";

		/// <summary>
		/// Symbol and analysis screens; one variant is marked by a '#light' suffix on its base
		/// value.
		/// </summary>
		public const string SymbolWindow = "symbolWindow";
		public const string AutochartistWindow = "autochartistWindow";
		public const string AutochartistWindowLight = "autochartistWindow#light";
		public const string Target = "target";
		public const string TargetDetails = "targetDetails";

		/// <summary>
		/// Blotter origins share a 'blotter_' prefix followed by the item kind.
		/// </summary>
		public const string BlotterTarget = "blotter_Target";
		public const string BlotterAutochartist = "blotter_Autochartist";
		public const string BlotterCustomBrokerMessage = "blotter_BrokerMessage";

		public const string WatchlistsDropdown = "watchlistsDropdown";
		public const string FindSymbolScreen = "findSymbolScreen";
		public const string SymbolOverview = "symbolOverview";
		public const string MainMenu = "mainMenu";
		public const string PriceAlerts = "priceAlerts";
		public const string SymbolPriceAlerts = "symbolPriceAlerts";
		public const string CloseAll = "closeAll";
		public const string Single = "single";
		public const string ModifyPosition = "modifyPosition";
		public const string Chart = "chart";


		/// <summary>
		/// These three record how a tutorial was shown: from the menu, automatically or through a
		/// deep link.
		/// </summary>
		public const string TutorialShownFromMenu = "menu";
		public const string TutorialShownAutomatically = "automatically";
		public const string TutorialShownFromDeeplink = "deeplink";
	}
}
