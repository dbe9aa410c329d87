/*
 * Combines a copying status and a collateral-over flag into a menu title colour. The pair picks an
 * attribute id, which GetMaterialColor then resolves to a Color through the view given to the
 * constructor. Each instance is tied to one view, so there is no shared Instance here.
 */
using System;
using Android.Graphics;
using Android.Views;
using Core.Binding.Combiners;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Copying;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class CopyingStatusToMenuTitleColorCombiner : ValueCombiner<CopyingStatus, bool, Color>
	{
		private readonly View _view;

		public CopyingStatusToMenuTitleColorCombiner(View view)
		{
			_view = view;
		}

		protected override Color Convert(CopyingStatus copyingStatus, bool isCollateralOver)
		{
			var attributeId = GetAttributeId(copyingStatus, isCollateralOver);
			return _view.GetMaterialColor(attributeId);
		}

		private static int GetAttributeId(CopyingStatus copyingStatus, bool isCollateralOver)
		{
			switch (copyingStatus)
			{
				case CopyingStatus.Disconnected:
				case CopyingStatus.CopyPaused:
					// Only these two statuses read the flag: when it is set they take the same
					// attribute as Copying, and otherwise they take their own.
					return isCollateralOver ? 2130903317 : 2130903322;
				case CopyingStatus.Copying:
					return 2130903317;
				case CopyingStatus.CollateralOver:
				case CopyingStatus.Error:
					return 2130903301;
				default:
					// Unlisted statuses throw.
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
