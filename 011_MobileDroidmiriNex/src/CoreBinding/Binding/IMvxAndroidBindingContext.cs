/*
 * Android binding context that is also a data-context consumer and disposable, exposing a
 * layout-inflater holder and inflating layout resources by id.
 */
using System;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Mobile.Droid.miriNex.CoreBinding.Views;

namespace Mobile.Droid.miriNex.CoreBinding.Binding
{
	public interface IMvxAndroidBindingContext : IMvxBindingContext, IDataContextConsumer, IDisposable
	{
		IMvxLayoutInflaterHolder LayoutInflaterHolder { get; }

		View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToParent);
	}
}
