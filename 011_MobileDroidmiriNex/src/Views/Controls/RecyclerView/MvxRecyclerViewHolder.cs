/*
 * A RecyclerView view holder that owns a binding context and drives its data context from the
 * adapter's window and recycling callbacks. Detaching from the window parks the current data
 * context in a cache and clears it, and reattaching restores it, while recycling drops both. Click
 * and long-click handlers are subscribed on the first attach, and either gesture raises
 * ItemSelected with the holder's adapter position. Dispose clears the bindings and removes the
 * handlers.
 */
using System;
using Android.Views;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.TestTools.Performance;
using AndroidX.RecyclerView.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    public class MvxRecyclerViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder, IMvxRecyclerViewHolder, IMvxBindingContextOwner
    {
        private static readonly ILogger _logger =
            LoggerFactory.GetClassLogger(nameof(MvxRecyclerViewHolder));

        /// <summary>
        /// Holds the old <see cref="IDataContextConsumer.DataContext"/> when
        /// holder is recycled or detached/attached to a window.
        /// </summary>
        private object _cachedDataContext;

        /// <summary>
        /// Indicates whether we have overload the click event subscriptions
        /// </summary>
        private bool _clickOverloaded;

        /// <summary>
        /// Indicates whether we have overload the long click event subscriptions
        /// </summary>
        private bool _longClickOverloaded;

        public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView)
        {
            BindingContext = context;
        }

        public MvxRecyclerViewHolder(System.IntPtr handle, Android.Runtime.JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        [NotNull]
        public IMvxBindingContext BindingContext { get; }

        public event Action<int> ItemSelected;

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set
            {
                // Assigning null leaves the cache untouched, so OnDetachedFromWindow can store the
                // old context and then clear it; a non-null value means a new item is bound, and a
                // stale cached one must not be restored over it.
                BindingContext.DataContext = value;

                if (value == null) 
                    return;

                _cachedDataContext = null;
            }
        }

        public virtual void OnAttachedToWindow()
        {
            // The flags keep each handler from being added twice across repeated attaches, which
            // would raise ItemSelected twice per tap.
            EnsureClickOverloaded();
            EnsureLongClickOverloaded();

            // Restore only when something was cached and no newer context has been set; a context
            // already in place takes precedence.
            if (_cachedDataContext == null)
                return;

            if (DataContext != null)
                return;

            DataContext = _cachedDataContext;

            if (DroidBuildConfiguration.Instance.ShowTestTools)
                _logger.Info(PerformanceLogMark.CustomViewLoaded);
        }

        public virtual void OnDetachedFromWindow()
        {
            // Example: detaching with item A caches A and sets the context to null; reattaching
            // then restores A in OnAttachedToWindow.
            _cachedDataContext = DataContext;

            DataContext = null;
        }

        public virtual void OnViewRecycled()
        {
            // The cache is cleared first so a recycled holder cannot restore the item it showed
            // before.
            _cachedDataContext = null;
            DataContext = null;
        }

        private void EnsureClickOverloaded()
        {
            if (_clickOverloaded)
                return;

            _clickOverloaded = true;

            ItemView.Click += OnItemViewOnClick;
        }

        private void EnsureLongClickOverloaded()
        {
            if (_longClickOverloaded)
                return;

            _longClickOverloaded = true;

            ItemView.LongClick += OnItemViewOnLongClick;
        }

        private void RaiseItemSelectedEvent()
        {
            // AdapterPosition is RecyclerView.NoPosition (-1) if the holder is not currently laid
            // out, and subscribers receive that value as is.
            ItemSelected?.Raise(AdapterPosition);
        }

        private void OnItemViewOnClick(object sender, EventArgs args)
        {
            RaiseItemSelectedEvent();
        }

        private void OnItemViewOnLongClick(object sender, View.LongClickEventArgs args)
        {
            RaiseItemSelectedEvent();
        }

        protected override void Dispose(bool disposing)
        {
            // Bindings are cleared on both dispose paths, but managed fields and event handlers
            // are only touched when disposing explicitly, as the standard dispose pattern
            // requires.
            BindingContext?.ClearAllBindings();

            if (disposing)
            {
                _cachedDataContext = null;

                if (ItemView != null)
                {
                    ItemView.Click -= OnItemViewOnClick;
                    ItemView.LongClick -= OnItemViewOnLongClick;
                }
            }
         
            base.Dispose(disposing);
        }
    }
}
