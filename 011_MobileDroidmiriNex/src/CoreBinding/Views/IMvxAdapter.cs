/*
 * Spinner and list adapter contract bound to an untyped items source, with separate item and
 * drop-down layout ids and mapping between positions and items.
 */
using System.Collections;
using Android.Widget;
using Core.Binding.Attributes;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
	public interface IMvxAdapter : ISpinnerAdapter, IListAdapter
	{
		[SetToNullAfterBinding]
		IEnumerable ItemsSource { get; set; }

		int ItemTemplateId { get; set; }

		int DropDownItemTemplateId { get; set; }

		object GetRawItem(int position);

		int GetPosition(object value);
	}
}
