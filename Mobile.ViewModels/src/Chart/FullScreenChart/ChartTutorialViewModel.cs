using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>One page of the chart tutorial: a title, a subtitle and an animation (a Lottie file name, or none).</summary>
    public interface IChartTutorialSlideViewModel : ITabViewModel
    {
        string Subtitle { get; }
        string LottieFileName { get; }
    }

    public sealed class ChartTutorialSlideViewModel : NotifyPropertyChangedBase, IChartTutorialSlideViewModel
    {
        public ChartTutorialSlideViewModel(string title, string subtitle, string lottieFileName)
        {
            Title = title;
            Subtitle = subtitle;
            LottieFileName = lottieFileName;
        }

        public string Title { get; }
        public string Subtitle { get; }
        public string LottieFileName { get; }
    }

    /// <summary>
    /// The tutorial's slides. The ship gives the text of one page only (the offer's title and text); it holds no
    /// animation files, so the slide has none.
    /// </summary>
    public static class ChartTutorialSlideViewModelListFactory
    {
        public const int TotalItemsCount = 1;

        public static IReadOnlyList<IChartTutorialSlideViewModel> Create() => new IChartTutorialSlideViewModel[]
        {
            new ChartTutorialSlideViewModel(MobileStrings.ImprovedChartPanel, MobileStrings.NewFeaturesHaveBeenAddedFindOutHowToUseThem, null)
        };
    }

    /// <summary>The chart tutorial's dialog, made by the platform's view models; the options sheet's Tooltip tile opens it.</summary>
    public interface IChartTutorialDialogViewModel : Dialogs.Base.IDialogViewModel
    {
    }

    public interface IChartTutorialViewModel
    {
        IUIThreadCollection<ITabViewModel> Items { get; }
        ITabViewModel SelectedChartTutorialSlideViewModel { get; set; }
        IMobileCommand NextOrDoneCommand { get; }
        string NextOrDoneButtonText { get; }
        IMobileCommand PreviousCommand { get; }
        bool IsPreviousButtonVisible { get; }
        IMobileCommand SkipOrDoneCommand { get; }
        bool IsSkipOrDoneButtonVisible { get; }
    }

    /// <summary>
    /// Pages through the slides: Next moves on and reads Done on the last slide, where it closes the tutorial;
    /// Previous shows from the second slide on; Skip closes at once and hides on the last slide.
    /// </summary>
    public sealed class ChartTutorialViewModel : NotifyPropertyChangedBase, IChartTutorialViewModel
    {
        private readonly Action _close;
        private ITabViewModel _selected;

        public ChartTutorialViewModel(IEnumerable<IChartTutorialSlideViewModel> slides, Action close)
        {
            _close = close;
            Items = new UIThreadCollection<ITabViewModel>();
            foreach (var slide in slides)
                Items.Add(slide);
            _selected = Items.FirstOrDefault();
            NextOrDoneCommand = new MobileCommand(() =>
            {
                if (IsLast)
                    _close();
                else
                    SelectedChartTutorialSlideViewModel = Items[Index + 1];
            });
            PreviousCommand = new MobileCommand(() => SelectedChartTutorialSlideViewModel = Items[Index - 1], () => Index > 0);
            SkipOrDoneCommand = new MobileCommand(_close);
        }

        public UIThreadCollection<ITabViewModel> Items { get; }
        IUIThreadCollection<ITabViewModel> IChartTutorialViewModel.Items => Items;

        public ITabViewModel SelectedChartTutorialSlideViewModel
        {
            get => _selected;
            set
            {
                if (value == _selected || !Items.Contains(value))
                    return;
                _selected = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(NextOrDoneButtonText));
                RaisePropertyChanged(nameof(IsPreviousButtonVisible));
                RaisePropertyChanged(nameof(IsSkipOrDoneButtonVisible));
                ((MobileCommand)PreviousCommand).RaiseCanExecuteChanged();
            }
        }

        public IMobileCommand NextOrDoneCommand { get; }
        public string NextOrDoneButtonText => IsLast ? MobileStrings.Done : MobileStrings.Next;
        public IMobileCommand PreviousCommand { get; }
        public bool IsPreviousButtonVisible => Index > 0;
        public IMobileCommand SkipOrDoneCommand { get; }
        public bool IsSkipOrDoneButtonVisible => !IsLast;

        private int Index => Items.IndexOf(_selected);
        private bool IsLast => Index >= Items.Count - 1;
    }
}
