/*
 * Looks up the drawable id for a navigation menu icon type in a static dictionary that is built
 * once, on first use of the type. A null type yields null, so a binding can show no icon. A listed
 * type yields its id, and any type missing from the dictionary throws, so every icon type that
 * reaches this converter needs an entry.
 */
using System;
using System.Collections.Generic;
using Core.Binding.Converters;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class MenuIconTypeToResourceIdConverter : ValueConverter<MenuIconType?, int?>
	{
		public static readonly MenuIconTypeToResourceIdConverter Instance = new MenuIconTypeToResourceIdConverter();

		/// <summary>
		/// Accounts and Invest map to the same image id. Keys must be unique, because a duplicate
		/// in this initializer throws when the type is first used and leaves the converter
		/// unusable.
		/// </summary>
		private static readonly Dictionary<MenuIconType, int> _imageResourceIdByMenuIconType = new Dictionary<MenuIconType, int>
	{
			{ MenuIconType.Accounts, 2131165470 },
			{ MenuIconType.Assets, 2131165532 },
			{ MenuIconType.ClosePositionsPreviousTrades, 2131165970 },
			{ MenuIconType.ClosePositionsTerminology, 2131165973 },
			{ MenuIconType.CopyPerformance, 2131165525 },
			{ MenuIconType.CopyProfile, 2131165962 },
			{ MenuIconType.CopyTroubleshooting, 2131165976 },
			{ MenuIconType.GiftsAndRewards, 2131165478 },
			{ MenuIconType.Help, 2131165568 },
			{ MenuIconType.HelpGettingStartedAsClient, 2131165439 },
			{ MenuIconType.HelpGettingStartedAsExpert, 2131165891 },
			{ MenuIconType.HelpGettingStartedAsPartner, 2131165975 },
			{ MenuIconType.HelpManual, 2131166002 },
			{ MenuIconType.HelpVideoTutorials, 2131165994 },
			{ MenuIconType.Invest, 2131165470 },
			{ MenuIconType.IpaLibrary, 2131165951 },
			{ MenuIconType.News, 2131165602 },
			{ MenuIconType.NewsCommunity, 2131166013 },
			{ MenuIconType.NewsEconomicCalendar, 2131165561 },
			{ MenuIconType.NewsTradingCentralMarketAnalysis, 2131166005 },
			{ MenuIconType.ReferAFriend, 2131165456 },
			{ MenuIconType.ReferAFriendActive, 2131166001 },
			{ MenuIconType.ReferAFriendCompleted, 2131165929 },
			{ MenuIconType.ReferAFriendPending, 2131165930 },
			{ MenuIconType.Settings, 2131165928 },
			{ MenuIconType.WhatsNew, 2131165890 },
		};

		private MenuIconTypeToResourceIdConverter()
		{
		}

		protected override int? TypedConvert(MenuIconType? menuIconType, object parameter)
		{
			return Convert(menuIconType);
		}

		private static int? Convert(MenuIconType? menuIconType)
		{
			if (menuIconType == null)
				return null;

			// ContainsKey is checked first, so a missing key throws ArgumentOutOfRangeException
			// that carries the value, instead of the indexer's KeyNotFoundException.
			if (_imageResourceIdByMenuIconType.ContainsKey(menuIconType.Value))
				return _imageResourceIdByMenuIconType[menuIconType.Value];

			throw new ArgumentOutOfRangeException(nameof(menuIconType), menuIconType, null);
		}
	}
}
