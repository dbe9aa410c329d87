/*
 * Maps a favourite button status to visibility: NotSupported removes the button from layout and
 * Enabled shows it.
 */
using System;
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class FavoriteButtonStatusToVisibleConverter : ValueConverter<FavoriteButtonStatus, ViewStates>
	{
		public static readonly FavoriteButtonStatusToVisibleConverter Instance = new FavoriteButtonStatusToVisibleConverter();

		private FavoriteButtonStatusToVisibleConverter()
		{
		}

		protected override ViewStates TypedConvert(FavoriteButtonStatus value, object parameter)
		{
			switch (value)
			{
				case FavoriteButtonStatus.NotSupported:
					return ViewStates.Gone;
				case FavoriteButtonStatus.Enabled:
					return ViewStates.Visible;
				default:
					// Any other status value throws instead of picking a visibility.
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
