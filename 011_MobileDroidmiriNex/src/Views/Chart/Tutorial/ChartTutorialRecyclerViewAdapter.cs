/*
 * Feeds tutorial slide view models from a UI-thread collection into a ViewPager2 and keeps the
 * selected slide in sync in both directions. Setting the selected view model scrolls the pager to
 * it. When the pager settles on a page, a registered page-change callback stores the view model at
 * that position and raises SelectedChartTutorialSlideViewModelChanged. Items and ViewPager2 must
 * both be assigned before selection can move the pager.
 */
using System;
using System.Linq;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;
using Core.Binding.Extensions;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Common.Domain.MemoryProfiling;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Instrumentation.Collections;

// ReSharper disable ClassCannotBeInstantiated
#nullable enable
namespace Mobile.Droid.miriNex.Views.Chart.Tutorial
{
    public sealed class ChartTutorialRecyclerViewAdapter : RecyclerView.Adapter
    {
        [UsedImplicitly]
        public event EventHandler? SelectedChartTutorialSlideViewModelChanged;

        [UsedImplicitly]
        public IUIThreadCollection<ITabViewModel>? Items { get; set; }

        [UsedImplicitly]
        public ITabViewModel? SelectedChartTutorialSlideViewModel
        {
            get => _selectedChartTutorialSlideViewModel;
            set
            {
                _selectedChartTutorialSlideViewModel = value;

                // A result of -1 means no matching slide, so the field still holds the new value
                // but the pager does not move.
                int index = Items.GetPosition(value);
                if (index != -1)
                {
                    ViewPager2?.SetCurrentItem(index, true);
                }
            }
        }

        public ViewPager2? ViewPager2
        {
            get => _viewPager2;
            set
            {
                _viewPager2 = value;

                if (_viewPager2 != null)
                {
                    // With N slides, a limit of N - 1 keeps every other page alive on either side,
                    // so all slides stay created while swiping.
                    _viewPager2.OffscreenPageLimit = ChartTutorialSlideViewModelListFactory.TotalItemsCount - 1;
                }

                // Writes the field directly rather than through the setter, because the setter
                // would call SetCurrentItem again from inside a page-selection callback.
                var onPageSelectedCallback = new OnPageSelectedCallback(position =>
                {
                    _selectedChartTutorialSlideViewModel = Items?.ElementAtOrDefault(position);
                    SelectedChartTutorialSlideViewModelChanged?.Invoke(this, null);
                });
                _viewPager2?.RegisterOnPageChangeCallback(onPageSelectedCallback);
            }
        }

        /// <summary>
        /// The count comes from the factory constant, not from Items. If Items holds fewer entries,
        /// the extra positions bind nothing in OnBindViewHolder.
        /// </summary>
        public override int ItemCount => Items != null ? ChartTutorialSlideViewModelListFactory.TotalItemsCount : 0;

        private ITabViewModel? _selectedChartTutorialSlideViewModel;
        private ViewPager2? _viewPager2;

        public override void OnBindViewHolder(RecyclerView.ViewHolder? holder, int position)
        {
            var item = Items?.ElementAtOrDefault(position);

            // Null or non-slide items leave the holder's previous binding untouched.
            if (item is not IChartTutorialSlideViewModel viewModel)
            {
                return;
            }

            holder?.CastTo<ChartTutorialSlideViewHolder>()?.Bind(viewModel);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var chartTutorialSlide = new ChartTutorialSlide(parent.Context);
            return new ChartTutorialSlideViewHolder(chartTutorialSlide);
        }

        private class OnPageSelectedCallback : ViewPager2.OnPageChangeCallback
        {
            private readonly Action<int>? _action;

            [UsedImplicitly]
            public OnPageSelectedCallback()
            {
                MemoryMonitorService.Add(this);
            }

            public OnPageSelectedCallback(Action<int> action)
            {
                _action = action;
            }

            ~OnPageSelectedCallback()
            {
                MemoryMonitorService.Remove();
            }

            public override void OnPageSelected(int position)
            {
                base.OnPageSelected(position);
                _action?.Invoke(position);
            }
        }
    }
}
