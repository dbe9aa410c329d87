/*
 * Feeds a ViewPager2 with one fragment per tab view model and keeps the pager and the selected tab
 * in step. Page count, stable ids and fragment creation are delegated to the fragments provider,
 * which can add wrap-around copies for circular scrolling. Either constructor attaches the adapter
 * to the pager and registers the page-change callback. Setting TabViewModels moves change
 * subscriptions to the new collection, rebuilds the pages and jumps to the selected tab.
 * SelectedTabViewModel pushes a selection into the pager, while the callback reports settled
 * swipes back through SetSelectedTabFromUIIfPossible; both paths raise
 * SelectedTabViewModelChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Runtime;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Adapter;
using AndroidX.ViewPager2.Widget;
using Core.Binding.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Navigation;
using Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using static Core.Framework.Extension.Extensions.CollectionExtensions;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    public class ViewPager2Adapter : FragmentStateAdapter
    {
        /// <summary>
        /// OffscreenPageLimit counts pages kept on each side of the current page, so 99 keeps every
        /// page of a normal tab set created and alive.
        /// </summary>
        private const int NumberOfTabsToRenderAroundActiveTabToHaveAllTabsActiveAlways = 99;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ViewPager2Adapter");
        private readonly CircularNavigationViewPager2PageChangeCallback _circularNavigationViewPager2PageChangeCallback;
        private readonly ViewPager2 _viewPager2;
        private readonly bool _isInfiniteScrollEnabled;
        private readonly ViewPager2CircularNavigationFragmentsProvider _viewPager2CircularNavigationFragmentsProvider;

        private bool _isDisposed;
        private ITabViewModel? _selectedTabViewModel;
        private IUIThreadCollection<ITabViewModel>? _tabViewModels;

        public ViewPager2Adapter(FragmentManager fragmentManager, ViewPager2 viewPager2, bool isInfiniteScrollEnabled = true)
            : base(fragmentManager, new AndroidX.Lifecycle.LifecycleRegistry(new LifecycleOwner()))
        {
            _viewPager2 = viewPager2;
            _isInfiniteScrollEnabled = isInfiniteScrollEnabled;
            // The pager's Context must be a MainActivity, or the cast throws InvalidCastException.
            _viewPager2CircularNavigationFragmentsProvider = new ViewPager2CircularNavigationFragmentsProvider((MainActivity)_viewPager2.Context, isInfiniteScrollEnabled);
            _circularNavigationViewPager2PageChangeCallback = new CircularNavigationViewPager2PageChangeCallback(this, _viewPager2, _isInfiniteScrollEnabled);

            // Once attached, the pager reads ItemCount, which stays 0 until TabViewModels is set.
            _viewPager2.Adapter = this;
            _viewPager2.OffscreenPageLimit = NumberOfTabsToRenderAroundActiveTabToHaveAllTabsActiveAlways;
            _viewPager2.RegisterOnPageChangeCallback(_circularNavigationViewPager2PageChangeCallback);
        }

        public ViewPager2Adapter(FragmentActivity fragmentActivity, ViewPager2 viewPager2, bool isInfiniteScrollEnabled = true)
            : base(fragmentActivity)
        {
            _viewPager2 = viewPager2;
            _isInfiniteScrollEnabled = isInfiniteScrollEnabled;
            _viewPager2CircularNavigationFragmentsProvider = new ViewPager2CircularNavigationFragmentsProvider((MainActivity)_viewPager2.Context,isInfiniteScrollEnabled);
            _circularNavigationViewPager2PageChangeCallback = new CircularNavigationViewPager2PageChangeCallback(this, _viewPager2, _isInfiniteScrollEnabled);

            _viewPager2.Adapter = this;
            _viewPager2.OffscreenPageLimit = NumberOfTabsToRenderAroundActiveTabToHaveAllTabsActiveAlways;
            _viewPager2.RegisterOnPageChangeCallback(_circularNavigationViewPager2PageChangeCallback);
        }

        [SetToNullAfterBinding]
        public IUIThreadCollection<ITabViewModel>? TabViewModels
        {
            get => _tabViewModels;
            set
            {
                // Assigning the same collection instance does nothing: no resubscription and no
                // rebuild.
                if (_tabViewModels == value)
                    return;

                _logger.Info(string.Format("The Pager {0} setting TabViewModels. Value is {1}", _viewPager2.GetHashCode(), value.FormatForLog()));

                // The old collection and its items are unsubscribed before the field is replaced,
                // because both helpers read the current TabViewModels. Pages are then rebuilt
                // before the pager is moved to the selection.
                UnsubscribeFromTabViewModels();

                _tabViewModels = value;

                SubscribeToTabViewModels();

                UpdateFragments();

                InitAdapterIfNeeded();
            }
        }

        public ITabViewModel? SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set
            {
                // While the pager is dragging or settling, the assignment is dropped, not
                // deferred, and the keyboard stays as it is.
                if (_viewPager2.ScrollState != ViewPager2.ScrollStateIdle)
                    return;

                _viewPager2.HideKeyboard();

                if (_selectedTabViewModel == value)
                    return;

                _selectedTabViewModel = value;
                
                SelectedTabViewModelChanged.Raise(this);
                
                InitAdapterIfNeeded();
            }
        }
 
        private int SelectedTabViewModelIndex => SelectedTabViewModel == null ? -1 : TabViewModels?.IndexOf(SelectedTabViewModel) ?? -1;

        /// <summary>
        /// In circular mode, page 0 holds the copy of the last tab, so the pager positions shift by
        /// one. Example: tabs A B C give pages C A B C A, and selecting C (index 2) means page 3.
        /// </summary>
        private int SelectedTabIndex => SelectedTabViewModelIndex + (_isInfiniteScrollEnabled ? 1 : 0);

        /// <summary>
        /// This is the number of pages, not tabs: count + 2 in circular mode with two or more tabs,
        /// otherwise the tab count.
        /// </summary>
        public override int ItemCount => _viewPager2CircularNavigationFragmentsProvider.ViewPager2AdapterItemCountForCircularNavigation;

        public int ItemCountReal => TabViewModels?.Count() ?? 0;

        public bool IsSwipeLocked
        {
            get => !_viewPager2.UserInputEnabled;
            set => _viewPager2.UserInputEnabled = !value;
        }

        /// <summary>
        /// This method is used to set the selected tab from the UI.
        /// </summary>
        public void SetSelectedTabFromUIIfPossible(int position)
        {
            if (_viewPager2.ScrollState != ViewPager2.ScrollStateIdle)
                return;
            
            _selectedTabViewModel = TabViewModels?.ElementAt(position);
            SelectedTabViewModelChanged.Raise(this);
        }

        private void UnsubscribeFromTabViewModels()
        {
            if (TabViewModels == null)
                return;

            TabViewModels.CollectionChanged -= UpdateFragments;

            foreach (var tabViewModel in TabViewModels)
                tabViewModel.PropertyChanged -= OnPropertyChanged;
        }

        private void InitAdapterIfNeeded()
        {
            // Nothing happens until pages exist and the selection is found in the collection.
            if (ItemCount == 0 || SelectedTabViewModelIndex < 0)
                return;
                
            // The adapter is reattached if something has cleared it from the pager.
            _viewPager2.Adapter ??= this;
            
            // The jump is not animated and happens only when the pager is on a different page.
            if (_viewPager2.CurrentItem != SelectedTabIndex)
                _viewPager2.SetCurrentItem(SelectedTabIndex, false);
        }

        private void SubscribeToTabViewModels()
        {
            if (TabViewModels == null)
                return;

            TabViewModels.CollectionChanged += UpdateFragments;

            foreach (var tabViewModel in TabViewModels)
                tabViewModel.PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // An empty property name signals that all properties changed, which may include Title.
            if (e.PropertyName is nameof(ITabViewModel.Title) or "")
                UpdateFragments();
        }

        private void UpdateFragments(object? sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateFragments();
        }

        private void UpdateFragments()
        {
            // After disposal, late collection or property notifications are ignored.
            if (TabViewModels == null || _isDisposed)
                return;

            _viewPager2CircularNavigationFragmentsProvider.SetTabViewModels(TabViewModels);

            // With GetItemId and ContainsItem returning stable ids, FragmentStateAdapter keeps the
            // fragments whose ids survive the rebuild and removes the others.
            NotifyDataSetChanged();
            
            InitAdapterIfNeeded();
        }
        
        public override bool ContainsItem(long itemId)
        {
            return _viewPager2CircularNavigationFragmentsProvider.ContainsItem(itemId);
        }

        public override long GetItemId(int position)
        {
            return _viewPager2CircularNavigationFragmentsProvider.GetItemId(position);
        }

        [UsedImplicitly]
        public event EventHandler? SelectedTabViewModelChanged;

        public override Fragment CreateFragment(int position)
        {
            return _viewPager2CircularNavigationFragmentsProvider.CreateFragment(position);
        }

        protected override void Dispose(bool disposing)
        {
            // The flag is set before the base dispose, so any later update is ignored.
            _isDisposed = true;
            
            if (disposing)
            {
                // Unregistering the callback and clearing the adapter stops the pager from calling
                // back into this object.
                _viewPager2.UnregisterOnPageChangeCallback(_circularNavigationViewPager2PageChangeCallback);
                _viewPager2.Adapter = null;
            }

            base.Dispose(disposing);
        }
    }
}
