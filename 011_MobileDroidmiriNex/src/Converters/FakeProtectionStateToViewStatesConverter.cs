/*
 * Gives the visibility for a protection state: the view shows only when the state is Active and is
 * removed from layout (Gone) in every other state, and the static Convert offers the same mapping
 * without a binding.
 */
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class FakeProtectionStateToViewStatesConverter : ValueConverter<ProtectionViewModelState, ViewStates>
	{
		public static readonly FakeProtectionStateToViewStatesConverter Instance = new FakeProtectionStateToViewStatesConverter();

		private FakeProtectionStateToViewStatesConverter()
		{
		}

		protected override ViewStates TypedConvert(ProtectionViewModelState value, object parameter)
		{
			return Convert(value);
		}

		public static ViewStates Convert(ProtectionViewModelState value)
		{
			return value == ProtectionViewModelState.Active
				? ViewStates.Visible
				: ViewStates.Gone;
		}
	}
}
