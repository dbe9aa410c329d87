/*
 * Feeds a RecyclerView from a bound collection that can carry an optional header row and footer
 * row. SetCollectionAdapter wraps the source in a DecoratedCollectionAdapter. SetItemsSource then
 * makes that wrapper the list the adapter counts, indexes and watches through a weak
 * collection-changed subscription, and each change becomes a RecyclerView notification on the main
 * thread. A row's view type comes from its position (header first, footer last) or from the
 * template selector, and it picks both the inflated layout and the view-holder factory. Activation
 * state and the header and footer data contexts are kept here so a newly set collection picks them
 * up. Created holders are tracked so their bindings can follow the owning view's window
 * attachment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.Infrastructure.Services;
using Mobile.ViewModels.Instrumentation.Collections;
using Core.Binding.Extensions;
using Core.Binding.WeakSubscription;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    public class DecoratedRecyclerViewAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DecoratedRecyclerViewAdapter));

        /// <summary>
        /// Every created holder that supports binding is kept here, so
        /// OnRecyclerViewDetachedFromWindow and OnRecyclerViewAttachedToWindow also reach holders
        /// that are not on screen.
        /// </summary>
        private readonly List<IBindableViewHolder> _allCreatedViewHolders = new List<IBindableViewHolder>();
        /// <summary>
        /// Layout resource ids for the footer and header; a zero id disables that decoration when
        /// SetCollectionAdapter builds the wrapper.
        /// </summary>
        private readonly int _footerId;
        private readonly int _headerId;
        private readonly MvxSimpleLayoutInflaterHolder _layoutInflaterHolder;
        private readonly IRecyclerViewAdapterEventsListener _listener;

        /// <summary>
        /// Remembers the last Activate or Deactivate call, so a wrapper created later by
        /// SetCollectionAdapter starts in the same state.
        /// </summary>
        private bool _activated;
        private INotifyPropertyChanged _footerDataContext;
        private INotifyPropertyChanged _headerDataContext;
        [CanBeNull]
        private IEnumerable _itemsSource;
        private IMvxTemplateSelector _itemTemplateSelector;
        [CanBeNull]
        private IDisposable _subscription;
        /// <summary>
        /// Optional holder factories; when one is null, GetViewHolderCreator falls through to the
        /// next, and CreateNewViewHolder builds a plain MvxRecyclerViewHolder when none applies.
        /// </summary>
        private Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> _viewHolderCreator;
        private Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> _headerViewHolderCreator;
        private Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> _footerViewHolderCreator;

        public DecoratedRecyclerViewAdapter(Context context, int headerId, int footerId, IRecyclerViewAdapterEventsListener listener)
        {
            _headerId = headerId;
            _footerId = footerId;
            _listener = listener;
            // This one inflater holder is shared by every binding context that CreateNewViewHolder
            // makes.
            _layoutInflaterHolder = new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context));
        }

        /// <summary>
        /// Returns the collection as it was passed to SetCollectionAdapter, not the decorated list
        /// whose count ItemCount reports.
        /// </summary>
        public IEnumerable ItemsSource => CollectionAdapter?.OriginalCollection;

        private DecoratedCollectionAdapter CollectionAdapter { get; set; }

        /// <summary>
        /// Reads false and ignores writes while no collection is set; unlike the data contexts, the
        /// value is not kept for a later collection.
        /// </summary>
        public bool IsHeaderVisible
        {
            get => CollectionAdapter?.IsHeaderVisible == true;
            set
            {
                if (CollectionAdapter != null)
                {
                    CollectionAdapter.IsHeaderVisible = value;
                }
            }
        }

        /// <summary>
        /// The value is stored even when there is no wrapper, so SetCollectionAdapter can hand it
        /// to the next one.
        /// </summary>
        public INotifyPropertyChanged HeaderDataContext
        {
            get => _headerDataContext;
            set
            {
                _headerDataContext = value;

                if (CollectionAdapter != null)
                {
                    CollectionAdapter.Header = value;
                }
            }
        }

        public bool IsFooterVisible
        {
            get => CollectionAdapter?.IsFooterVisible == true;
            set
            {
                if (CollectionAdapter != null)
                {
                    CollectionAdapter.IsFooterVisible = value;
                }
            }
        }

        public INotifyPropertyChanged FooterDataContext
        {
            get => _footerDataContext;
            set
            {
                _footerDataContext = value;

                if (CollectionAdapter != null)
                {
                    CollectionAdapter.Footer = value;
                }
            }
        }

        private IExtendedTemplateSelector ExtendedTemplateSelector => ItemTemplateSelector as IExtendedTemplateSelector;

        /// <summary>
        /// Counts entries of the decorated list rather than the original collection, and returns
        /// zero when no collection is set.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (_itemsSource == null)
                {
                    return 0;
                }

                return _itemsSource.GetCount();
            }
        }

        public IMvxTemplateSelector ItemTemplateSelector
        {
            get => _itemTemplateSelector;
            set
            {
                // Assigning the same selector instance does nothing. A new selector forces a full
                // refresh because the view types and layouts of existing rows may change, but only
                // when there are rows to refresh.
                if (_itemTemplateSelector == value)
                {
                    return;
                }

                _itemTemplateSelector = value;

                if (_itemsSource == null)
                {
                    return;
                }

                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Deactivates the old wrapper before dropping it. The new wrapper enables header and
        /// footer only for nonzero layout ids and receives the stored data contexts. Passing null
        /// clears the source, and SetItemsSource turns that into an empty list and a full refresh.
        /// </summary>
        public void SetCollectionAdapter(IEnumerable itemsSource)
        {
            CollectionAdapter?.DeactivateIfNeeded();

            if (itemsSource != null)
            {
                CollectionAdapter = new DecoratedCollectionAdapter(itemsSource, _headerId != 0, _footerId != 0)
                {
                    Header = HeaderDataContext,
                    Footer = FooterDataContext
                };

                // Without this step, a collection set while the adapter is already active would
                // stay inactive until the next Activate call.
                if (_activated)
                {
                    CollectionAdapter.TryToActivate();
                }
            }
            else
            {
                CollectionAdapter = null;
            }

            SetItemsSource(CollectionAdapter);
        }

        /// <summary>
        /// Raised after every collection-change notification, including one whose RecyclerView
        /// notification threw.
        /// </summary>
        public event Action DataSetChanged;

        /// <summary>
        /// Maps each collection change to the narrowest RecyclerView notification so only the
        /// affected rows rebind; the indices are positions in the decorated list.
        /// </summary>
        private void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            ThreadAssert.IsUI();
            try
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        NotifyItemRangeInserted(e.NewStartingIndex, e.NewItems.Count);
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        NotifyItemRangeRemoved(e.OldStartingIndex, e.OldItems.Count);
                        break;
                    case NotifyCollectionChangedAction.Replace:
                        NotifyItemRangeChanged(e.NewStartingIndex, e.NewItems.Count);
                        break;
                    case NotifyCollectionChangedAction.Move:
                        // Moves are reported from the old and new starting indices of the change.
                        for (var i = 0; i < e.NewItems.Count; i++)
                        {
                            // Example: moving two items from index 1 to index 4 reports the pairs
                            // (1,4) and (2,5).
                            NotifyItemMoved(e.OldStartingIndex + i, e.NewStartingIndex + i);
                        }
                        break;
                    // Reset carries no indices, so every row is refreshed.
                    case NotifyCollectionChangedAction.Reset:
                        NotifyDataSetChanged();
                        break;
                }
            }
            catch (Exception)
            {
                // Any exception from the notification is logged and swallowed, so it never
                // propagates into the code that changed the collection.
                _logger.Warn(
                    "Exception masked during Adapter RealNotifyDataSetChanged {0}. Are you trying to update your collection from a background task? See http://goo.gl/0nW0L6");
            }

            // Raised outside the try so listeners hear about the change even when the notification
            // failed.
            DataSetChanged.Raise();
        }

        /// <summary>
        /// Handler for the weak subscription. It runs the notification directly when already on the
        /// main looper and otherwise posts it there, so RecyclerView is only told about changes on
        /// that thread.
        /// </summary>
        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ThreadAssert.IsUI();
            if (Looper.MainLooper == Looper.MyLooper())
            {
                NotifyDataSetChanged(e);
            }
            else
            {
                new Handler(Looper.MainLooper).Post(()=> NotifyDataSetChanged(e));
            }
        }

        /// <summary>
        /// Order of work: preview from the raw item, a layout request down the whole row if none is
        /// pending, the binding data context, and then the bound position reported to the listener.
        /// In DecoratedRecyclerViewWithoutAnimator that listener is the view itself, which stores
        /// the position as LastBoundItemPosition.
        /// </summary>
        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            using (TestToolsPerformanceLog.Measure("OnBindViewHolder for " + holder.GetType().Name))
            {
                if (holder is IViewHolderWithPreview viewHolderWithPreview)
                {
                    var item = GetItem(position);
                    // GetItem yields null for positions outside the list, and the preview is
                    // skipped in that case.
                    if (item != null)
                    {
                        viewHolderWithPreview.UpdatePreview(item);
                    }
                }

                // Makes the row and all of its descendants measure again for the new item instead
                // of keeping sizes from the previous bind.
                if (!holder.ItemView.IsLayoutRequested)
                {
                    RequestLayoutIncludingChildren(holder.ItemView);
                }

                // The data context is null for an out-of-range position; the cast expects every
                // holder to implement IMvxRecyclerViewHolder.
                var itemAtPosition = GetItem(position);
                ((IMvxRecyclerViewHolder)holder).DataContext = itemAtPosition;

                _listener.OnItemBound(position);
            }
        }

        private View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            // Header and footer view types use their own layout ids, and every other view type
            // asks the template selector for its layout.
            var layoutTemplateId = (DecoratedRecyclerViewType)viewType == DecoratedRecyclerViewType.Footer
                ? _footerId
                : (DecoratedRecyclerViewType)viewType == DecoratedRecyclerViewType.Header
                    ? _headerId
                    : ItemTemplateSelector.GetItemLayoutId(viewType);

            using (TestToolsPerformanceLog.Measure($"Recycler view inflate for viewType: {viewType}"))
            {
                // Inflated against the parent so the row gets its layout parameters, but not
                // attached, because RecyclerView adds the row itself.
                return LayoutInflater.From(parent.Context).NotNull().Inflate(layoutTemplateId, parent, false).NotNull();
            }
        }

        /// <summary>
        /// Holders that support binding are recorded so window attach and detach can restore and
        /// clear their bindings.
        /// </summary>
        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var holder = CreateNewViewHolder(parent, viewType);

            if (holder is IBindableViewHolder bindableViewHolder)
            {
                _allCreatedViewHolders.Add(bindableViewHolder);
            }

            return holder;
        }

        private AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder CreateNewViewHolder(ViewGroup parent, int viewType)
        {
            // Each holder gets its own binding context over the shared inflater holder.
            var context = new MvxAndroidBindingContext(_layoutInflaterHolder);

            var itemBindingContext = context;
            var itemView = InflateViewForHolder(parent, viewType, itemBindingContext);

            var viewHolderCreator = GetViewHolderCreator(viewType);

            if (viewHolderCreator == null)
            {
                return new MvxRecyclerViewHolder(itemView, itemBindingContext);
            }

            return viewHolderCreator(itemView, itemBindingContext);
        }

        /// <summary>
        /// Reverses OnViewAttachedToWindow: it stops any running animation, notifies the holder and
        /// unsubscribes from its selection event, so a holder that is attached again is not
        /// subscribed twice.
        /// </summary>
        public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            (holder as BaseRecyclerViewHolder)?.ClearAnimation();
            ((IMvxRecyclerViewHolder)holder).OnDetachedFromWindow();
            ((IMvxRecyclerViewHolder)holder).ItemSelected -= OnItemSelected;
            base.OnViewDetachedFromWindow(holder);
        }

        private Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            // Lookup order: the footer factory for the footer type, the header factory for the
            // header type, otherwise the extended selector's factory for that view type, then the
            // default factory. Any of these may be null.
            return (DecoratedRecyclerViewType)viewType == DecoratedRecyclerViewType.Footer
                ? _footerViewHolderCreator
                : (DecoratedRecyclerViewType)viewType == DecoratedRecyclerViewType.Header ? _headerViewHolderCreator :
                ExtendedTemplateSelector?.GetViewHolderCreator(viewType) ??
                _viewHolderCreator;
        }

        /// <summary>
        /// Sealed, so every subclass uses the position-based header and footer rules below.
        /// </summary>
        public sealed override int GetItemViewType(int position)
        {
            return GetItemViewTypeImplementation(position);
        }

        /// <summary>
        /// Example: with a header, a footer and a decorated count of 5, position 0 is Header,
        /// position 4 is Footer, and positions 1 to 3 go to the template selector. Without a
        /// header, position 0 is treated like any other item.
        /// </summary>
        private int GetItemViewTypeImplementation(int position)
        {
            if (position == 0 && true == CollectionAdapter?.HasHeader)
            {
                return (int)DecoratedRecyclerViewType.Header;
            }

            if (position == ItemCount - 1 && true == CollectionAdapter?.HasFooter)
            {
                return (int)DecoratedRecyclerViewType.Footer;
            }

            return OnGetItemViewType(GetItem(position));
        }

        private int OnGetItemViewType(object item)
        {
            // The default selector is mapped to the Simple view type without being asked; any
            // other selector decides per item.
            if (ItemTemplateSelector is MvxDefaultTemplateSelector)
            {
                return (int)DecoratedRecyclerViewType.Simple;
            }
            else
            {
                return ItemTemplateSelector.GetItemViewType(item);
            }
        }

        public void SetViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
        {
            _viewHolderCreator = creator;
        }

        public void SetHeaderViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
        {
            _headerViewHolderCreator = creator;
        }

        public void SetFooterViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
        {
            _footerViewHolderCreator = creator;
        }

        /// <summary>
        /// Called by DecoratedRecyclerViewBase on window attach; the flag is set even when no
        /// collection exists yet.
        /// </summary>
        public void Activate()
        {
            _activated = true;
            CollectionAdapter?.TryToActivate();
        }

        /// <summary>
        /// Counterpart of Activate, called on window detach.
        /// </summary>
        public void Deactivate()
        {
            _activated = false;
            CollectionAdapter?.DeactivateIfNeeded();
        }

        public void OnRecyclerViewDetachedFromWindow()
        {
            // Reaches every holder created so far, including recycled ones that are not on screen.
            _allCreatedViewHolders.ForEach(h => h.ClearBindings());
        }

        public void OnRecyclerViewAttachedToWindow()
        {
            _allCreatedViewHolders.ForEach(h => h.RestoreBindings());
        }

        public event Action<int> ItemSelected;

        /// <summary>
        /// Bounds-checked lookup into the decorated list: with 5 entries, positions -1 and 5 return
        /// null instead of throwing.
        /// </summary>
        private object GetItem(int viewPosition)
        {
            if (_itemsSource == null || viewPosition < 0 || viewPosition >= _itemsSource.GetCount())
            {
                return null;
            }

            return _itemsSource.ElementAt(viewPosition);
        }

        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            // The base call runs first. The holder is then told it is attached, and its selections
            // are forwarded to ItemSelected until it is detached.
            base.OnViewAttachedToWindow(holder);
            ((IMvxRecyclerViewHolder)holder).OnAttachedToWindow();
            ((IMvxRecyclerViewHolder)holder).ItemSelected += OnItemSelected;
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            // Forwards recycling to the holder after the base handling.
            base.OnViewRecycled(holder);
            ((IMvxRecyclerViewHolder)holder).OnViewRecycled();
        }

        /// <summary>
        /// Depth-first: each view requests layout and then recurses into its children, and the
        /// recursion stops at any view that is not a ViewGroup.
        /// </summary>
        private static void RequestLayoutIncludingChildren(View view)
        {
            view.RequestLayout();
            if (!(view is ViewGroup viewGroup))
            {
                return;
            }

            for (var i = 0; i < viewGroup.ChildCount; ++i)
            {
                RequestLayoutIncludingChildren(viewGroup.GetChildAt(i));
            }
        }

        private void SetItemsSource([CanBeNull] IEnumerable value)
        {
            // Equal values are a no-op. Otherwise the old subscription is disposed before the new
            // source is stored, so changes from the previous list no longer reach this adapter.
            if (Equals(_itemsSource, value))
            {
                return;
            }

            _subscription?.Dispose();
            _subscription = null;

            _itemsSource = value;
            // Only a warning: non-list sources still work through GetCount and ElementAt.
            if (_itemsSource != null && !(_itemsSource is IList))
            {
                _logger.Warn(
                    "Binding to IEnumerable rather than IList - this can be inefficient, especially for large lists");
            }

            if (_itemsSource is INotifyCollectionChanged collectionChanged)
            {
                // Weak subscription, so the collection's reference to this handler does not by
                // itself keep the adapter alive.
                _subscription = collectionChanged.WeakSubscribe(OnItemsSourceCollectionChanged);
            }

            // Always a full refresh, because the old and new lists share no positions.
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Relays a holder's selection to the adapter's own subscribers.
        /// </summary>
        private void OnItemSelected(int itemIndex)
        {
            ItemSelected.Raise(itemIndex);
        }
    }

    /// <summary>
    /// Single-layout selector: every item gets view type 0, and every view type maps to the one
    /// template id given at construction.
    /// </summary>
    public class MvxDefaultTemplateSelector : IMvxTemplateSelector
    {
        private readonly int _itemTemplateId;

        public MvxDefaultTemplateSelector(int itemTemplateId)
        {
            _itemTemplateId = itemTemplateId;
        }

        public int GetItemViewType(object forItemObject)
        {
            return 0;
        }

        public int GetItemLayoutId(int fromViewType)
        {
            return _itemTemplateId;
        }
    }
}
