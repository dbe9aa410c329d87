using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.Droid.miriNex.Converters
{
	/// <summary>
	///     Converts protection state to visibility
	/// </summary>
	public sealed class ProtectionStateToViewStatesConverter : ValueConverter<ProtectionViewModelState, ViewStates>
	{
		public static readonly ProtectionStateToViewStatesConverter Instance = new ProtectionStateToViewStatesConverter();

		private ProtectionStateToViewStatesConverter()
		{
		}

		protected override ViewStates TypedConvert(ProtectionViewModelState value, object parameter)
		{
			return Convert(value);
		}

		public static ViewStates Convert(ProtectionViewModelState value)
		{
			// Any state with take profit, stop loss or a trailing stop shows the view, and so do the
			// states its label draws itself in (expanded with its remove button, dragged, in error).
			// Every other state gives Gone.
			switch (value)
			{
				case ProtectionViewModelState.Expanded:
				case ProtectionViewModelState.Dragging:
				case ProtectionViewModelState.DraggingWithProtectionExceedsMarginTmp:
				case ProtectionViewModelState.Error:
				case ProtectionViewModelState.TakeProfitIsSet:
				case ProtectionViewModelState.StopLossIsSet:
				case ProtectionViewModelState.TakeProfitAndStopLossIsSet:
				case ProtectionViewModelState.TrailingStopLoss:
					return ViewStates.Visible;
				default:
					return ViewStates.Gone;
			}
		}
	}
}
