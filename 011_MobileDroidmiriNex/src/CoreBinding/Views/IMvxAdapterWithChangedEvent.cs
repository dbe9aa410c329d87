/*
 * Adapter that also raises an event carrying collection-change details when its data set changes.
 */
using System;
using System.Collections.Specialized;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
	public interface IMvxAdapterWithChangedEvent : IMvxAdapter
	{
		event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;
	}
}
