/*
 * Supplies the rows of the combo box popup from any IEnumerable, building each row through the
 * template selector. A recycled row is reused only when it was made from the same template. When
 * the source implements INotifyCollectionChanged, changes are observed through a weak
 * subscription, and every change triggers a full refresh. Refreshes are skipped once the Java peer
 * is gone, and their exceptions are logged rather than thrown. A tap on a row is turned into its
 * list position and raised through ItemIndexClicked, which the combo box turns into its selection.
 * The selector also builds the separate view that shows the selected item in the closed combo box.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.Attributes;
using Core.Binding.Exceptions;
using Core.Binding.Extensions;
using Core.Binding.WeakSubscription;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
	public class ComboBoxWithMultipleLayoutsAdapter : BaseAdapter
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ComboBoxWithMultipleLayoutsAdapter));

		private IEnumerable _itemsSource;
		private IExtendedTemplateSelectorForComboBox _itemTemplateSelector;
		private IDisposable _subscription;

		public ComboBoxWithMultipleLayoutsAdapter(Context context)
		{
			Context = context;
			// Row views are inflated through this binding context's layout inflater holder.
			BindingContext = new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)));
			if(BindingContext == null)
			{
				throw new BindingCoreException("bindingContext is null during MvxAdapter creation - Adapter's should only be created when a specific binding context has been placed on the stack");
			}
		}

		protected ComboBoxWithMultipleLayoutsAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		private Context Context { get; }
		private IMvxAndroidBindingContext BindingContext { get; }

		[SetToNullAfterBinding]
		public IEnumerable ItemsSource
		{
			get { return _itemsSource; }
			set { SetItemsSource(value); }
		}

		public override int Count => ItemsSource.GetCount();

		public IExtendedTemplateSelectorForComboBox ItemTemplateSelector
		{
			get { return _itemTemplateSelector; }
			set
			{
				if(_itemTemplateSelector == value)
				{
					return;
				}
				_itemTemplateSelector = value;
				// A new selector refreshes the rows only when there are items to redraw.
				if(_itemsSource == null)
				{
					return;
				}
				NotifyDataSetChanged();
			}
		}

		public event Action<int> ItemIndexClicked;

		private void SetItemsSource(IEnumerable value)
		{
			if(_itemsSource == value)
			{
				return;
			}
			// The old subscription is dropped before switching sources, so a replaced collection
			// no longer refreshes this adapter.
			_subscription?.Dispose();
			_subscription = null;
			_itemsSource = value;
			if(_itemsSource != null && !(_itemsSource is IList))
			{
				_logger.Warn("You are currently binding to IEnumerable - this can be inefficient, especially for large collections. Binding to IList is more efficient.");
			}
			var newObservable = _itemsSource as INotifyCollectionChanged;
			if(newObservable != null)
			{
				_subscription = newObservable?.WeakSubscribe(OnItemsSourceCollectionChanged);
			}
			NotifyDataSetChanged();
		}

		private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			NotifyDataSetChanged(e);
		}

		/// <summary>
		/// The change arguments are not used; any collection change redraws everything.
		/// </summary>
		private void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
		{
			RealNotifyDataSetChanged();
		}

		public override void NotifyDataSetChanged()
		{
			RealNotifyDataSetChanged();
		}

		private void RealNotifyDataSetChanged()
		{
			try
			{
				// A zero handle means the Java side of this adapter no longer exists, so there is
				// nothing to notify.
				if(Handle == IntPtr.Zero)
				{
					return;
				}
				base.NotifyDataSetChanged();
			}
			catch(System.Exception exception)
			{
				_logger.InfoException(exception,
					"Exception masked during Adapter RealNotifyDataSetChanged Are you trying to update your collection from a background task? See http://goo.gl/0nW0L6");
				_logger.DevError(
					"Exception masked during Adapter RealNotifyDataSetChanged Are you trying to update your collection from a background task? See http://goo.gl/0nW0L6");
			}
		}

		public int GetPosition(object item)
		{
			return ItemsSource.GetPosition(item);
		}

		public override Java.Lang.Object GetItem(int position)
		{
			// Rows are looked up through ItemsSource rather than through a Java item, so no Java
			// object is returned; item ids are simply positions.
			return null;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetDropDownView(int position, View convertView, ViewGroup parent)
		{
			return GetView(position, convertView, parent);
		}

		public override View GetView(int position, [CanBeNull] View convertView, ViewGroup parent)
		{
			if(ItemsSource == null)
			{
				_logger.DevError("GetView called when ItemsSource is null");
				return null;
			}
			return GetBindableView(position, convertView, parent);
		}

		private View GetBindableView(int position, View convertView, ViewGroup parent)
		{
			object dataContext = ItemsSource.ElementAt(position);
			// The template id comes from the selector via the item's view type. A recycled row is
			// reused only when its Tag holds a BaseListItemView built for that same template;
			// otherwise a new one is built and stored in its Tag.
			int templateId = ItemTemplateSelector.GetItemLayoutId(ItemTemplateSelector.GetItemViewType(dataContext));

			BaseListItemView itemView;
			if(convertView?.Tag is BaseListItemView convertedItemView && convertedItemView.TemplateId == templateId)
			{
				itemView = convertedItemView;
			}
			else
			{
				itemView = CreateBindableView(dataContext, parent, templateId);
				itemView.Content.Tag = itemView;
			}
			// Both reused and new rows are rebound to the current item and take their clickable
			// state from it.
			itemView.WillUseItemView(dataContext);
			itemView.DataContext = dataContext;
			itemView.Content.Clickable = IsClickable(dataContext);
			return itemView.Content;
		}

		private BaseListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
		{
			int itemType = ItemTemplateSelector.GetItemViewType(dataContext);
			var view = ItemTemplateSelector.GetViewCreator(itemType).Invoke(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
			view.Initialize();
			// Click is wired once when the row is created; GetBindableView sets whether the row is
			// clickable for the item it currently shows.
			view.Content.Click += new EventHandler(ItemOnClick).AsWeak();
			return view;
		}

		private bool IsClickable(object dataContext)
		{
			// Without a selector, every row counts as clickable.
			return ItemTemplateSelector == null || ItemTemplateSelector.IsClickable(dataContext);
		}

		private void ItemOnClick(object sender, System.EventArgs e)
		{
			var view = (View)sender;
			// Only rows hosted directly in a ListView report a position; others are ignored.
			var parent = view.Parent as ListView;
			if(parent == null)
			{
				return;
			}
			int position = parent.GetPositionForView(view);
			ItemIndexClicked.Raise(position);
		}

		public BaseListItemView CreateSelectedItemView(object dataContext, ViewGroup parent, int templateId)
		{
			// Returns null when no selector is set.
			return ItemTemplateSelector?.CreateSelectedItem(BindingContext.LayoutInflaterHolder, dataContext, parent);
		}
	}
}
