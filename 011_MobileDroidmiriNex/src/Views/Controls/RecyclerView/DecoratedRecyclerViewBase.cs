/*
 * Hosts a DecoratedRecyclerViewAdapter and exposes bindable properties and events on top of it.
 * The constructor installs a guarded linear layout manager if none is set. It also reads header,
 * footer and item-template layout ids from XML attributes for subclasses, which must assign
 * Adapter before most members can be used. Window attach activates the adapter, restores holder
 * bindings and starts scroll and global-layout listening, and detach reverses each step. Scroll
 * changes become a ScrolledToBottom event, bound positions become LastBoundItemPosition, and
 * holder selections become SelectedIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.Infrastructure.Services;
using Common.Domain.Application;
using Mobile.ViewModels.Instrumentation.Collections;
using Core.Binding.Attributes;
using Core.Binding.Extensions;
using Core.Binding.WeakSubscription;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using StaggeredGridLayoutManager = AndroidX.RecyclerView.Widget.StaggeredGridLayoutManager;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    public class DecoratedRecyclerViewBase : AndroidX.RecyclerView.Widget.RecyclerView,
        ViewTreeObserver.IOnScrollChangedListener,
        ViewTreeObserver.IOnGlobalLayoutListener,
        IRecyclerViewAdapterEventsListener
    {
        private readonly IRecyclerViewEvents _recyclerViewEvents;
        protected readonly int FooterId;
        protected readonly int HeaderId;
        protected readonly int ListItemTemplateId;

        /// <summary>
        /// Last position reported through OnItemBound.
        /// </summary>
        private int _lastBoundItemPosition;
        /// <summary>
        /// Whether the previous scroll callback saw the final item as not completely visible.
        /// ScrolledToBottom needs this to be true and then a call where the last item is fully
        /// visible.
        /// </summary>
        private bool _lastItemWasHidden;
        private int _selectedIndex;

        /// <summary>
        /// Set once a layout pass has happened with a non-empty source.
        /// </summary>
        public bool IsItemsSourceInflated;

        protected DecoratedRecyclerViewBase(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public DecoratedRecyclerViewBase(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet, 0)
        {
            // An existing layout manager is kept; the guarded linear one is installed only when
            // none is set.
            if (IsLayoutManagerNull())
            {
                SetLayoutManager(new MvxGuardedLinearLayoutManager(context));
            }

            using (var attributes = context.ObtainUnsortedStyledAttributes(attributeSet,
                new[]
                {
                    2130903047,
                    2130903046,
                    2130903050
                }))
            {
                // Ids are taken by index in the attribute array above: index 1 is the header
                // layout, index 0 the footer and index 2 the item template.
                HeaderId = attributes.GetResourceId(1);
                FooterId = attributes.GetResourceId(0);
                ListItemTemplateId = attributes.GetResourceId(2);
                // Resolved service that is told about every scroll change.
                _recyclerViewEvents = RootResolver.Instance.Resolve<IRecyclerViewEvents>();
            }
        }

        /// <summary>
        /// Null when no adapter is set or the adapter is of another type; the setter rejects null.
        /// </summary>
        public DecoratedRecyclerViewAdapter Adapter
        {
            get => GetAdapter() as DecoratedRecyclerViewAdapter;

            protected set => SetAdapter(value.NotNull());
        }

        /// <summary>
        /// Nullable, so a null binding value leaves the current visibility unchanged; reading gives
        /// null while no adapter is set.
        /// </summary>
        public bool? IsHeaderVisible
        {
            get => Adapter?.IsHeaderVisible;

            [UsedImplicitly]
            set
            {
                if (value == null)
                {
                    return;
                }

                Adapter.NotNull().IsHeaderVisible = value.Value;
            }
        }

        public bool? IsFooterVisible
        {
            get => Adapter?.IsFooterVisible;

            [UsedImplicitly]
            set
            {
                if (value == null)
                {
                    return;
                }

                Adapter.NotNull().IsFooterVisible = value.Value;
            }
        }

        public INotifyPropertyChanged HeaderDataContext
        {
            get => Adapter?.HeaderDataContext;

            set => Adapter.NotNull().HeaderDataContext = value;
        }

        public INotifyPropertyChanged FooterDataContext
        {
            get => Adapter?.FooterDataContext;

            [UsedImplicitly]
            set => Adapter.NotNull().FooterDataContext = value;
        }

        [SetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;

            [UsedImplicitly]
            set => Adapter.NotNull().SetCollectionAdapter(value);
        }

        public int LastBoundItemPosition
        {
            get => _lastBoundItemPosition;

            [UsedImplicitly]
            set
            {
                // The change event fires only when the position actually differs.
                if (_lastBoundItemPosition == value)
                {
                    return;
                }

                _lastBoundItemPosition = value;
                LastBoundItemPositionChanged.Raise(null);
            }
        }

        /// <summary>
        /// Unlike LastBoundItemPosition, SelectedIndexChanged fires on every write, even for the
        /// same index, so selecting one item again is still reported.
        /// </summary>
        public int SelectedIndex
        {
            get => _selectedIndex;

            [UsedImplicitly]
            set
            {
                _selectedIndex = value;
                SelectedIndexChanged.Raise(this);
            }
        }

        /// <summary>
        /// Waits for the first layout pass that has items, then unregisters itself, so
        /// ItemsSourceInflated fires once per registration; OnAttachedToWindow registers it again.
        /// </summary>
        public void OnGlobalLayout()
        {
            if (ItemsSource == null || ItemsSource.GetCount() == 0)
            {
                return;
            }

            ViewTreeObserver.NotNull().RemoveOnGlobalLayoutListener(this);

            IsItemsSourceInflated = true;
            ItemsSourceInflated.Raise();
        }

        public void OnScrollChanged()
        {
            _recyclerViewEvents.RaiseScrollChanged();

            if (ItemsSource == null)
            {
                return;
            }

            var allItemsCount = ItemsSource.GetCount();
            // Last completely visible adapter position, taking the largest across spans for a
            // staggered grid; any other layout manager gives null and ends the check.
            var lastVisibleItem =
                GetLayoutManager() is LinearLayoutManager linearLayoutManager
                    ? linearLayoutManager.FindLastCompletelyVisibleItemPosition()
                    : GetLayoutManager() is StaggeredGridLayoutManager staggeredGridLayoutManager
                        ? staggeredGridLayoutManager.FindLastCompletelyVisibleItemPositions(null).Max()
                        : default(int?);

            if (lastVisibleItem == null)
            {
                return;
            }

            // Example with 20 items: a call that sees position 17 gives 18 < 20, so the last item
            // counts as hidden. A later call that sees 19 gives 20, which is not hidden, and
            // because the previous call had it hidden, ScrolledToBottom fires. Further calls at
            // the bottom do not fire again until the last item is hidden once more.
            var isScrolledToBottom = _lastItemWasHidden && allItemsCount > 0;

            var contentScrolledToBottom = lastVisibleItem + 1;

            var lastItemIsHidden = contentScrolledToBottom < allItemsCount && allItemsCount > 0;

            _lastItemWasHidden = lastItemIsHidden;

            if (isScrolledToBottom && !lastItemIsHidden)
            {
                ScrolledToBottom.Raise();
            }
        }

        public void OnItemBound(int position)
        {
            LastBoundItemPosition = position;
        }

        /// <summary>
        /// Sealed, so the call from the constructor always runs this behaviour and never a subclass
        /// override.
        /// </summary>
        public override sealed void SetLayoutManager(LayoutManager layout)
        {
            base.SetLayoutManager(layout);
        }

        public event Action ScrolledToBottom;

        public event Action ItemsSourceInflated;

        public void SetItemTemplateSelector(IMvxTemplateSelector value)
        {
            Adapter.NotNull().ItemTemplateSelector = value;
        }

        private bool IsLayoutManagerNull()
        {
            return GetLayoutManager() == null;
        }

        /// <summary>
        /// Fluent setters that forward to the adapter and return this for chaining; they require
        /// Adapter to be set.
        /// </summary>
        public DecoratedRecyclerViewBase SetViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
        {
            Adapter.NotNull().SetViewHolderCreator(creator);
            return this;
        }

        public DecoratedRecyclerViewBase SetHeaderViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
        {
            Adapter.NotNull().SetHeaderViewHolderCreator(creator);
            return this;
        }

        public DecoratedRecyclerViewBase SetFooterViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
        {
            Adapter.NotNull().SetFooterViewHolderCreator(creator);
            return this;
        }

        [UsedImplicitly]
        public event EventHandler LastBoundItemPositionChanged;

        [UsedImplicitly]
        public event EventHandler SelectedIndexChanged;

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Clears the will-not-draw flag so this view's own drawing runs.
            SetWillNotDraw(false);

            ViewTreeObserver.AddOnScrollChangedListener(this);
            ViewTreeObserver.AddOnGlobalLayoutListener(this);

            if (IsAttachedToWindow)
            {
                Adapter.NotNull().Activate();
            }

            // Restores the bindings cleared at the last detach, and starts routing holder
            // selections into SelectedIndex.
            if (Adapter != null)
            {
                Adapter.OnRecyclerViewAttachedToWindow();
                Adapter.ItemSelected += OnItemSelected;
            }
        }

        /// <summary>
        /// Reverses OnAttachedToWindow before the base detach: it removes the listeners and the
        /// layout manager's child views, unsubscribes from selections, deactivates the adapter and
        /// clears holder bindings.
        /// </summary>
        protected override void OnDetachedFromWindow()
        {
            ViewTreeObserver.RemoveOnScrollChangedListener(this);
            ViewTreeObserver.RemoveOnGlobalLayoutListener(this);

            GetLayoutManager()?.RemoveAllViews();

            if (Adapter != null)
            {
                Adapter.ItemSelected -= OnItemSelected;
                Adapter?.Deactivate();
                Adapter?.OnRecyclerViewDetachedFromWindow();
            }

            base.OnDetachedFromWindow();
        }

        private void OnItemSelected(int itemIndex)
        {
            SelectedIndex = itemIndex;
        }
    }
}
