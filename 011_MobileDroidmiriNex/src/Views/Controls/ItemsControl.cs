/*
 * Keeps a panel of child views in step with a bindable item collection: each item gets one view
 * from the subclass factory, recorded in a map from item to view. Setting ItemsSource creates the
 * panel on the first set, moves the collection-changed subscription to the new source and rebuilds
 * every view. Later Add, Remove and Reset notifications are then applied one change at a time.
 * After each sync, a set top item is brought to the front and ViewModelsToViewsSynced is raised.
 * Subclasses choose the panel type and build each item's view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Log = Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Views.Controls
{
  public abstract class ItemsControl<TViewModel> : FrameLayout
  {
    private static readonly Log.ILogger _logger = Log.LoggerFactory.GetClassLogger("ItemsControl");
    /// <summary>
    /// Items are dictionary keys, so the same item appearing twice in the source makes
    /// Dictionary.Add throw.
    /// </summary>
    private readonly Dictionary<TViewModel, View> _viewModelViewMap = new Dictionary<TViewModel, View>();
    
    private IEnumerable _itemsSource;
    private TViewModel _topItem;

    protected ItemsControl(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    public ViewGroup ItemsPanel { get; private set; }

    [SetToNullAfterBinding]
    public IEnumerable ItemsSource
    {
      get => _itemsSource;
      [UsedImplicitly]
      set
      {
        ThreadAssert.IsUI();

        // No panel exists until ItemsSource is assigned at least once, even if the value is null.
        if (ItemsPanel == null)
        {
          ItemsPanel = CreateItemsPanel();
          AddView(ItemsPanel);
        }

        // The old source is unsubscribed before it is replaced, so its later changes no longer
        // reach this control.
        var itemsSource = _itemsSource as INotifyCollectionChanged;
        if (itemsSource != null)
          itemsSource.CollectionChanged -= OnCollectionChanged;

        _itemsSource = value;

        itemsSource = _itemsSource as INotifyCollectionChanged;
        if (itemsSource != null)
          itemsSource.CollectionChanged += OnCollectionChanged;
        
        OnReset();
      }
    }

    public TViewModel TopItem
    {
      get => _topItem;
      [UsedImplicitly]
      set
      {
        // Compared by reference, so assigning the same instance again does no reordering.
        if (ReferenceEquals(_topItem, value))
          return;

        _topItem = value;
        UpdateTopItem();
      }
    }
    
    public event Action ViewModelsToViewsSynced;

    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      ThreadAssert.IsUI();

      switch (e.Action)
      {
      // A negative NewStartingIndex means no position was given, so the views are appended;
      // otherwise they are inserted from that index. Replace and Move actions reach the default
      // branch and throw.
      case NotifyCollectionChangedAction.Add when e.NewStartingIndex < 0:
        AddViews(e.NewItems);
        break;
      case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0:
        InsertViews(e.NewItems, e.NewStartingIndex);
        break;
      case NotifyCollectionChangedAction.Remove:
        foreach (TViewModel oldItem in e.OldItems)
          RemoveViewByViewModel(oldItem);
        break;
      case NotifyCollectionChangedAction.Reset:
        OnReset();
        break;
      default:
        throw new ArgumentOutOfRangeException();
      }
    }
    
    private void AddViews(IEnumerable newItems)
    {
      foreach (TViewModel viewModel in newItems)
        AddViewByViewModel(viewModel);
      
      RaiseViewModelsToViewsSynced();
    }

    private void InsertViews(IEnumerable newItems, int startIndex)
    {
      foreach (TViewModel viewModel in newItems)
        AddViewByViewModel(viewModel, startIndex++);
      
      RaiseViewModelsToViewsSynced();
    }
    
    private void RemoveViewByViewModel(TViewModel oldItem)
    {
      // The indexer throws KeyNotFoundException for an item that has no view.
      var view = _viewModelViewMap[oldItem];
      _viewModelViewMap.Remove(oldItem);
      ItemsPanel?.RemoveView(view);
      
      // Raised once per removed item, so removing three items raises the event three times.
      RaiseViewModelsToViewsSynced();
    }
    
    private void OnReset()
    {
      Clear();

      // A null source leaves the panel empty and raises no synced event.
      if (ItemsSource == null)
        return;

      foreach (TViewModel viewModel in ItemsSource)
        AddViewByViewModel(viewModel);
      
      RaiseViewModelsToViewsSynced();
    }

    private void RaiseViewModelsToViewsSynced()
    {
      // Only a set top item is raised again: with none, UpdateTopItem would reorder a list's rows.
      if (TopItem != null)
        UpdateTopItem();
      ViewModelsToViewsSynced?.Raise();

      if (DroidBuildConfiguration.Instance.ShowTestTools)
        _logger.Info(Mobile.ViewModels.TestTools.Performance.PerformanceLogMark.CustomViewLoaded);
    }

    private void Clear()
    {
      _viewModelViewMap.Clear();
      ItemsPanel?.RemoveAllViews();
    }

    /// <summary>
    /// Without an index the view is appended; with no panel the view is still recorded in the map.
    /// </summary>
    private void AddViewByViewModel(TViewModel viewModel, int? index = null)
    {
      var view = CreateViewByViewModel(viewModel);
      _viewModelViewMap.Add(viewModel, view);
      
      if (index == null)
        ItemsPanel?.AddView(view);
      else
        ItemsPanel?.AddView(view, index.Value);
    }
    
    private void UpdateTopItem()
    {
      if (_itemsSource == null || ItemsPanel == null)
        return;
      
      // Every other child is brought forward in map order, and the top item goes last so it ends
      // frontmost.
      foreach (var pair in _viewModelViewMap.Where(pair => !ReferenceEquals(pair.Key, TopItem)))
        ItemsPanel.BringChildToFront(pair.Value);

      if (TopItem == null)
        return;

      // The view stays null when the top item is not in the current source, and nothing more
      // happens.
      _viewModelViewMap.TryGetValue(TopItem, out var topItemView);

      if (topItemView != null)
        ItemsPanel.BringChildToFront(topItemView);
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      if (disposing)
      {
        // Dropping the subscription here keeps a longer-lived source from calling back into a
        // disposed view.
        var itemsSource = _itemsSource as INotifyCollectionChanged;
        if (itemsSource != null)
          itemsSource.CollectionChanged -= OnCollectionChanged;
      }
    }

    protected abstract ViewGroup CreateItemsPanel();
    protected abstract View CreateViewByViewModel(TViewModel viewModel);
  }
}
