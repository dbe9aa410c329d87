/*
 * Displays a bound collection inside a Material FlowLayout by handing the items source to a
 * swappable adapter. The normal constructor installs a BindableFlowLayoutAdapter and forwards its
 * DataSetChanged events to UpdateDataSetFromChange. It also hooks child removal, so a removed
 * child that owns a binding context has all its bindings cleared. Dispose undoes both
 * subscriptions.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Binding.Attributes;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Google.Android.Material.Internal;
using Mobile.Droid.miriNex.CoreBinding.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("mirinex.BindableFlowLayout")]
	public class BindableFlowLayout : FlowLayout, IMvxWithChangeAdapter
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BindableFlowLayout");

		private IMvxAdapterWithChangedEvent _adapter;

		[SetToNullAfterBinding]
		public IEnumerable ItemsSource
		{
			get
			{
				// ItemsSource has no storage of its own: reads and writes go straight to the
				// current adapter, so an adapter must be in place first.
				return Adapter.ItemsSource;
			}
			set
			{
				Adapter.ItemsSource = value;
			}
		}

		public IMvxAdapterWithChangedEvent Adapter
		{
			get
			{
				return _adapter;
			}
			private set
			{
				IMvxAdapterWithChangedEvent adapter = _adapter;
				// Assigning the adapter that is already set does nothing, so its handler is never
				// subscribed twice.
				if (adapter != value)
				{
					// The old adapter is unsubscribed first, so its later changes no longer reach
					// this view. Its ItemsSource and ItemTemplateId are then copied onto the new
					// adapter, so the bound data survives the swap.
					if (adapter != null)
					{
						((IMvxAdapterWithChangedEvent)adapter).DataSetChanged -= AdapterOnDataSetChanged;
						if (value != null)
						{
							((IMvxAdapter)value).ItemsSource = ((IMvxAdapter)adapter).ItemsSource;
							((IMvxAdapter)value).ItemTemplateId = ((IMvxAdapter)adapter).ItemTemplateId;
						}
					}
					_adapter = value;
					if (_adapter != null)
					{
						((IMvxAdapterWithChangedEvent)_adapter).DataSetChanged += AdapterOnDataSetChanged;
					}
					else
					{
						_logger.Warn("Setting Adapter to null is not recommended - you may lose ItemsSource binding when doing this");
					}
					// The old adapter's source is cleared only after the copy above; in the other
					// order the new adapter would receive null.
					if (adapter != null)
					{
						((IMvxAdapter)adapter).ItemsSource = null;
					}
				}
			}
		}

		public BindableFlowLayout(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			BindableFlowLayoutAdapter adapter = new BindableFlowLayoutAdapter(context);
			Adapter = adapter;
			base.ChildViewRemoved += OnChildViewRemoved;
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object. It creates no adapter and
		/// subscribes nothing, and Dispose handles that through its null check.
		/// </summary>
		protected BindableFlowLayout(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		private void AdapterOnDataSetChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
		{
			this.UpdateDataSetFromChange(sender, eventArgs);
		}

		/// <summary>
		/// The null-conditional chain skips a child that is not a binding context owner, or whose
		/// context is not an IMvxBindingContext.
		/// </summary>
		private void OnChildViewRemoved(object sender, ViewGroup.ChildViewRemovedEventArgs childViewRemovedEventArgs)
		{
			((childViewRemovedEventArgs.Child as IMvxBindingContextOwner)?.BindingContext as IMvxBindingContext)?.ClearAllBindings();
		}

		protected override void Dispose(bool disposing)
		{
			// Both handlers are detached only on managed disposal, so the adapter and the base
			// view stop calling into this instance.
			if (disposing)
			{
				if (_adapter != null)
				{
					_adapter.DataSetChanged -= AdapterOnDataSetChanged;
				}
				base.ChildViewRemoved -= OnChildViewRemoved;
			}
			base.Dispose(disposing);
		}
	}
}
