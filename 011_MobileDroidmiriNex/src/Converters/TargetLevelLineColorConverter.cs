/*
 * Resolves a level colour enum to a Color: the value picks an attribute id, which GetMaterialColor
 * resolves through the view held by each instance.
 */
using System;
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TargetLevelLineColorConverter : ValueConverter<TradingCentralLevelColor, Color>
	{
		private readonly View _view;

		public TargetLevelLineColorConverter(View view)
		{
			_view = view;
		}

		protected override Color TypedConvert(TradingCentralLevelColor value, object parameter)
		{
			return _view.GetMaterialColor(GetColorAttribute(value));
		}

		/// <summary>
		/// This is internal and static, so other code in the assembly can get the attribute id
		/// without a view. Positive, Negative and Object each map to one id, and any other value
		/// throws InvalidOperationException.
		/// </summary>
		internal static int GetColorAttribute(TradingCentralLevelColor value)
		{
			switch (value)
			{
				case TradingCentralLevelColor.Positive:
					return 2130903323;
				case TradingCentralLevelColor.Negative:
					return 2130903302;
				case TradingCentralLevelColor.Object:
					return 2131034119;
				default:
					throw new InvalidOperationException();
			}
		}
	}
}
