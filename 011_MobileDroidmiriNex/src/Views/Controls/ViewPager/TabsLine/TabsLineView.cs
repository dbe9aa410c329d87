/*
 * A bindable horizontal tab strip that builds one TabItemView per tab view model and tracks the
 * selected one. Changes to the bound collection unsubscribe, remove all tab views, rebuild them
 * and reapply the selection. Selection comes either from binding through SelectedTabViewModel or
 * from a tap through SetSelectedTab. Both paths mark the active tab, raise
 * SelectedTabViewModelChanged, and scroll and move the underline through managers created when the
 * layout attaches to the window. Each tab's layout change re-runs the selection refresh, so the
 * underline follows tab size changes.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.Attributes;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine.SelectedTabUnderline;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.Views;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine
{
  [Register("ctrader.TabsLineView")]
  public sealed class TabsLineView : BindableView<TabsLineView, object>
  {
    private ScrollManager _scrollAnimations;
    private SelectedTabUnderlineManager _selectedTabUnderlineManager;
    private ITabViewModel _selectedTabViewModel;
    private IUIThreadCollection<ITabViewModel> _tabViewModels;

    public TabsLineView(Context context, IAttributeSet? attributeSet = null)
      : base(context, attributeSet)
    {
    }

    public override InflatePriority InflatePriority => InflatePriority.Higher;

    [SetToNullAfterBinding]
    public IUIThreadCollection<ITabViewModel>? TabViewModels
    {
      get => _tabViewModels;
      [UsedImplicitly]
      set
      {
        // Setting the same collection again does nothing, which avoids rebuilding every tab view.
        if (Equals(_tabViewModels, value))
          return;

        // Old tab views and the old collection's handler are removed before the swap. Subscribing
        // then rebuilds the views for the new collection.
        UnsubscribeFromTabViewModels();

        _tabViewModels = value;

        SubscribeToTabViewModels();

        RefreshView();
      }
    }

    private int? SelectedTabIndex
    {
      get
      {
        if (SelectedTabViewModel == null)
          return null;

        // IndexOf gives -1 for a model not in the list, which turns into null. With no collection
        // the result is already null, because a null comparison is false.
        var selectedTabIndex = TabViewModels?.IndexOf(SelectedTabViewModel);
        return selectedTabIndex < 0 ? null : selectedTabIndex;
      }
    }

    [SetToNullAfterBinding]
    public ITabViewModel? SelectedTabViewModel
    {
      get => _selectedTabViewModel;
      [UsedImplicitly]
      set
      {
        if (Equals(_selectedTabViewModel, value))
          return;

        // A selection bound while there is no collection is ignored, so the collection has to be
        // bound first.
        if (TabViewModels == null)
          return;

        // The old tab is marked inactive while SelectedTabIndex still points at it; only then does
        // the field change.
        DeactivateCurrentTab();

        _selectedTabViewModel = value;

        ActivateCurrentTab();

        SelectedTabViewModelChanged.Raise(this);

        if (_selectedTabViewModel == null)
          return;

        // RefreshView calls back into this setter with the same model; the Equals check at the top
        // stops that from recursing.
        RefreshView();
      }
    }

    [UsedImplicitly]
    public event EventHandler SelectedTabViewModelChanged;

    protected override int LayoutId => 2131427992;

    private void ActivateCurrentTab() => SetCurrentTabIsActive(true);

    private void DeactivateCurrentTab() => SetCurrentTabIsActive(false);

    private void SetCurrentTabIsActive(bool isActive = true)
    {
      // Guards against an index past the existing child views, for example while the views are
      // still being rebuilt.
      if (SelectedTabIndex == null || TabStackView == null || TabStackView.ChildCount <= SelectedTabIndex.Value)
        return;

      if (TabStackView.GetChildAt(SelectedTabIndex.Value) is TabItemView tabItemView)
        tabItemView.IsActive = isActive;
    }

    private void InitializeTabs()
    {
      if (TabViewModels == null || TabStackView == null)
        return;

      // Count() and ElementAtOrDefault are called per tab on the collection, since it is only
      // known as an enumerable here.
      for (var index = 0; index < TabViewModels.Count(); index++)
      {
        var tabViewModel = TabViewModels.ElementAtOrDefault(index);
        var tabItemView = new TabItemView(Context, null)
        {
          DataContext = tabViewModel,
          LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent, 1f)
        };
        tabItemView.Id = 2131233933;
        // Each tab's layout change re-runs selection, so the underline takes on the tab's real
        // position and width once it is measured.
        tabItemView.LayoutChange += RefreshView;
        tabItemView.Click += OnTabTapped;

        // Compared by reference, so the tab for the current selection starts out active.
        if (tabViewModel == SelectedTabViewModel)
          tabItemView.IsActive = true;

        TabStackView.AddView(tabItemView, index);
      }
    }

    private void OnTabTapped(object sender, EventArgs eventArgs)
    {
      if (TabStackView == null)
        return;

      var viewIndex = TabStackView.IndexOfChild((View)sender);
      if (viewIndex != -1)
        SetSelectedTab(viewIndex, true, true);
    }

    private void SubscribeToTabViewModels()
    {
      if (TabViewModels == null)
        return;

      TabViewModels.CollectionChanged += OnTabsViewModelsCollectionChanged;
      // Called once straight away so the views for the new collection are built without waiting
      // for a change event.
      OnTabsViewModelsCollectionChanged();
    }

    private void UnsubscribeFromTabViewModels()
    {
      // Runs even when there is no collection, so any tab views left over are still detached and
      // removed.
      DisposeTabViews();

      if (TabViewModels == null)
        return;

      TabViewModels.CollectionChanged -= OnTabsViewModelsCollectionChanged;
    }

    private void DisposeTabViews()
    {
      if (TabStackView == null)
        return;

      // Handlers are detached before RemoveAllViews, so removed tabs no longer call RefreshView or
      // OnTabTapped.
      for (var childIndex = 0; childIndex < TabStackView.ChildCount; childIndex++)
      {
        if (TabStackView.GetChildAt(childIndex) is TabItemView tabItemView)
        {
          tabItemView.Click -= OnTabTapped;
          tabItemView.LayoutChange -= RefreshView;
        }
      }

      TabStackView.RemoveAllViews();
    }

    /// <summary>
    /// Both arguments default so the method can be called directly. Every kind of change rebuilds
    /// all tab views rather than patching them.
    /// </summary>
    private void OnTabsViewModelsCollectionChanged(object sender = null!,
      NotifyCollectionChangedEventArgs e = null!)
    {
      DisposeTabViews();
      InitializeTabs();
      RefreshView();
    }

    protected override void OnLayoutAttachedToWindow()
    {
      base.OnLayoutAttachedToWindow();
      // Each manager is created only once; later attaches reuse it.
      _scrollAnimations ??= new ScrollManager(ScrollView, TabStackView);
      _selectedTabUnderlineManager ??= new SelectedTabUnderlineManager(TabStackView, SelectedTabUnderlineView);
      InitializeTabsIfNeeded();
    }

    private void InitializeTabsIfNeeded()
    {
      // Tabs bound before the stack view existed were never built, because InitializeTabs returned
      // early. A mismatch between model count and child count rebuilds them here.
      if (TabViewModels != null && TabStackView != null && TabViewModels.Count() != TabStackView.ChildCount)
        OnTabsViewModelsCollectionChanged();
    }

    private void RefreshView(object sender, LayoutChangeEventArgs e) => RefreshView();

    private void RefreshView() => SetSelectedTab(SelectedTabIndex);

    private void SetSelectedTab(int? newTabIndex, bool scrollToSelectedTab = true, bool selectedFromUI = false)
    {
      if (TabViewModels == null)
        return;

      // The old index is read before the selection changes, so the underline can animate from it.
      // A null old index makes the underline start from the new tab's centre.
      var oldTabIndex = SelectedTabIndex;
      if (newTabIndex == null)
        return;

      var newTabViewModel = TabViewModels.ElementAtOrDefault(newTabIndex.Value);

      AnimateTabSelection(newTabIndex, oldTabIndex, scrollToSelectedTab);

      // The UI path sets the field directly, skipping the setter's equality check and its extra
      // refresh, but still swaps active state and raises the event.
      if (selectedFromUI)
      {
        DeactivateCurrentTab();
        _selectedTabViewModel = newTabViewModel;
        ActivateCurrentTab();
        SelectedTabViewModelChanged.Raise(this);
      }
      else
        SelectedTabViewModel = newTabViewModel;
    }

    private void AnimateTabSelection(int? newTabIndex, int? previousTabIndex, bool scrollToSelectedTab)
    {
      if (scrollToSelectedTab && newTabIndex != null)
      {
        _scrollAnimations?.ScrollToSelectedTab(newTabIndex.Value);
      }

      // A null index becomes 0 here. Before the layout attaches, the manager is null and nothing
      // moves.
      _selectedTabUnderlineManager?.MoveTo(newTabIndex.GetValueOrDefault(), previousTabIndex);
    }

    private HorizontalScrollView ScrollView => FindViewById<HorizontalScrollView>(2131233940);

    private LinearLayout TabStackView => FindViewById<LinearLayout>(2131233942);

    private View SelectedTabUnderlineView => FindViewById<View>(2131233941);

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Tab handlers and the collection subscription are released only on an explicit dispose,
        // not from a finalizer.
        UnsubscribeFromTabViewModels();
      }

      base.Dispose(disposing);
    }
  }
}
