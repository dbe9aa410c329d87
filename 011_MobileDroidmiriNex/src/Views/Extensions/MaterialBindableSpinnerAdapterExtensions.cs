/*
 * Extension that makes a spinner adapter render each item as plain text produced by the given
 * converter.
 */
using Core.Binding.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Extensions
{
	public static class MaterialBindableSpinnerAdapterExtensions
	{
		public static void SetPlainTextItemView<TSourceProperty>(this MaterialBindableSpinnerAdapter adapter,
			ValueConverter<TSourceProperty, string> valueConverter)
		{
			// The identity selector passes each item as its own value to the converter; the same
			// converter is also handed to the adapter.
			adapter.SetItemViewCreator(
				(IMvxLayoutInflaterHolder inflater, object dataContext, Android.Views.ViewGroup parent, int layoutId) =>
					PlainTextSpinnerItemView<TSourceProperty, TSourceProperty>.CreateAndInitialize(inflater, dataContext, parent, layoutId, (x) => x, valueConverter), null, valueConverter);
		}
	}
}
