/*
 * Binding converter that picks a drawable resource id for each copying status, served through one
 * shared Instance.
 */
using System;
using Core.Binding.Converters;
using Mobile.ViewModels.Apps.CopyApp.Copying;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class CopyingStatusToImageIdConverter : ValueConverter<CopyingStatus, int>
	{
		public static readonly CopyingStatusToImageIdConverter Instance = new CopyingStatusToImageIdConverter();

		private CopyingStatusToImageIdConverter()
		{
		}

		protected override int TypedConvert(CopyingStatus value, object parameter)
		{
			switch (value)
			{
				case CopyingStatus.Disconnected:
					return 2131165988;
				case CopyingStatus.CopyPaused:
					return 2131165437;
				case CopyingStatus.Copying:
					return 2131165435;
				// CollateralOver falls through to Error, so both statuses show the same image.
				case CopyingStatus.CollateralOver:
				case CopyingStatus.Error:
					return 2131166114;
				default:
					// Any status without a case, such as an integer cast to the enum, throws with
					// the value attached.
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
