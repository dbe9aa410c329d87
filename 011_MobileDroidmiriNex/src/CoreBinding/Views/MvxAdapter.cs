/*
 * Adapts any IEnumerable to an Android list or spinner. Count, positions and items are read from
 * the source, and each row is a list item view inflated from a template and given its item as
 * DataContext. Setting ItemsSource swaps a weak collection-changed subscription and refreshes.
 * Collection changes, template changes and explicit refreshes all go through
 * NotifyDataSetChanged(e), which refreshes the Android views and then raises DataSetChanged with
 * the change arguments.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.Attributes;
using Core.Binding.Extensions;
using Core.Binding.WeakSubscription;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
    /// <summary>
    /// List and spinner adapter over a bound items source: each row is an item view built from
    /// ItemTemplateId (DropDownItemTemplateId for drop-down rows) and bound to its item; changes of an
    /// observable source refresh the list.
    /// </summary>
    public class MvxAdapter : BaseAdapter, IMvxAdapterWithChangedEvent
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MvxAdapter));

        private IEnumerable _itemsSource;
        private IDisposable _subscription;
        private int _itemTemplateId;
        private int _dropDownItemTemplateId;

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext;
        }

        /// <summary>
        /// Constructor for instances the Android runtime wraps from a Java handle; Context and
        /// BindingContext stay null on this path.
        /// </summary>
        protected MvxAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected Context Context { get; }

        protected IMvxAndroidBindingContext BindingContext { get; }

        public event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;

        [SetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set => SetItemsSource(value);
        }

        public int ItemTemplateId
        {
            get => _itemTemplateId;
            set
            {
                // An unchanged id causes no refresh. A changed id refreshes only when there is a
                // source, and recycled rows from the old template are then rebuilt, because
                // GetBindableView compares template ids.
                if (_itemTemplateId == value)
                {
                    return;
                }

                _itemTemplateId = value;
                if (_itemsSource != null)
                {
                    NotifyDataSetChanged();
                }
            }
        }

        public int DropDownItemTemplateId
        {
            get => _dropDownItemTemplateId;
            set
            {
                if (_dropDownItemTemplateId == value)
                {
                    return;
                }

                _dropDownItemTemplateId = value;
                if (_itemsSource != null)
                {
                    NotifyDataSetChanged();
                }
            }
        }

        public override int Count => _itemsSource.GetCount();

        public virtual int GetPosition(object value) => _itemsSource.GetPosition(value);

        public virtual object GetRawItem(int position) => _itemsSource.ElementAt(position);

        /// <summary>
        /// There is no Java object per item; callers read items with GetRawItem.
        /// </summary>
        public override Java.Lang.Object GetItem(int position) => null;

        /// <summary>
        /// Ids are positions, so an item's id changes when items before it are inserted or removed.
        /// </summary>
        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent, ItemTemplateId);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent, DropDownItemTemplateId);
        }

        protected virtual View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            // A missing source is logged and answered with no view instead of throwing.
            if (_itemsSource == null)
            {
                _logger.Error("GetView called when ItemsSource is null");
                return null;
            }

            return GetBindableView(convertView, GetRawItem(position), parent, templateId);
        }

        /// <summary>
        /// Reuses the recycled row when it was built from the same template, else builds a new one.
        /// </summary>
        protected virtual View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            IMvxListItemView itemView;
            // Each row's Tag holds its item view. A recycled row built from another template is
            // not reused, for example a normal row handed to GetDropDownView when
            // DropDownItemTemplateId differs.
            if (convertView?.Tag is IMvxListItemView recycled && recycled.TemplateId == templateId)
            {
                itemView = recycled;
            }
            else
            {
                itemView = CreateBindableView(dataContext, parent, templateId);
                // Stored so the row is recognised when it comes back as convertView.
                // CreateBindableView must return a Java object, or this cast throws.
                itemView.Content.Tag = (Java.Lang.Object)itemView;
            }

            itemView.WillUseItemView(dataContext);
            itemView.DataContext = dataContext;
            return itemView.Content;
        }

        protected virtual IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            return new MvxSimpleListItemView(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        }

        protected virtual void SetItemsSource(IEnumerable value)
        {
            // Assigning the same collection again does nothing, so changes inside a collection
            // without change notifications need an explicit NotifyDataSetChanged call.
            if (ReferenceEquals(_itemsSource, value))
            {
                return;
            }

            // Dropping the old subscription first stops the old collection's changes from reaching
            // this adapter.
            _subscription?.Dispose();
            _subscription = null;
            _itemsSource = value;

            if (_itemsSource is INotifyCollectionChanged observable)
            {
                // Weak, so the collection does not keep the adapter alive.
                _subscription = observable.WeakSubscribe(OnItemsSourceCollectionChanged);
            }

            // Always refreshes after a swap, including a swap to null.
            NotifyDataSetChanged();
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyDataSetChanged(e);
        }

        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            // The Android views refresh before DataSetChanged listeners see the change.
            RealNotifyDataSetChanged();
            DataSetChanged?.Invoke(this, e);
        }

        public override void NotifyDataSetChanged()
        {
            // Without specific change details, listeners receive a Reset.
            NotifyDataSetChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected virtual void RealNotifyDataSetChanged()
        {
            // A failing notification is logged rather than thrown, so the collection-changed
            // caller is not disrupted and DataSetChanged is still raised afterwards.
            try
            {
                base.NotifyDataSetChanged();
            }
            catch (Exception exception)
            {
                _logger.Error($"Exception masked during adapter notification (collection changed off the UI thread?): {exception}");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the weak collection subscription but leaves the items source in place.
                _subscription?.Dispose();
                _subscription = null;
            }

            base.Dispose(disposing);
        }
    }
}
