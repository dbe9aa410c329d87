/*
 * Shows a drawing's levels as an editable list reached from the drawing's settings. The parameter
 * row's click builds a list view model from one (header, levels) group and navigates to it. The
 * list hands its groups as roots to an expandable tree, and each group wraps every level in a row
 * view model. Each row reads and writes straight through to its domain level, so an edit in a row
 * changes the drawing's level at once, and the level's own update refreshes the row.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.Drawings.Levels;
using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    public interface IDrawingLevelsListViewModel : INavigatableViewModel
    {
        IExpandableCollectionAdapter Levels { get; }
    }

    public interface IDrawingLevelGroupViewModel : IExpandableGroup
    {
        string Header { get; }
    }

    public interface IExtendedDrawingLevelViewModel : INotifyPropertyChanged
    {
        bool IsDisplayed { get; set; }
        double Percentage { get; set; }
        int LineWidth { get; set; }
        int LineDash { get; set; }
        Argb Argb { get; set; }
    }

    /// <summary>The settings row that opens a drawing's levels list.</summary>
    public interface IDrawingLevelsParameterViewModel
    {
        IMobileCommand ClickCommand { get; }
    }

    /// <summary>One level of a drawing: shown or not, where (a fraction of the drawing's range), its line and colour.</summary>
    public sealed class ExtendedDrawingLevelViewModel : NotifyPropertyChangedBase, IExtendedDrawingLevelViewModel
    {
        private readonly IDrawingLevel _level;

        public ExtendedDrawingLevelViewModel(IDrawingLevel level)
        {
            _level = level;
            // An empty property name tells INotifyPropertyChanged listeners that all properties
            // may have changed, so one level update refreshes every bound field of the row, Argb
            // included.
            level.LevelUpdated += _ => RaisePropertyChanged(string.Empty);
        }

        public bool IsDisplayed { get => _level.IsDisplayed; set => _level.IsDisplayed = value; }
        public double Percentage { get => _level.Percentage; set => _level.Percentage = value; }
        public int LineWidth { get => _level.LineWidth; set => _level.LineWidth = value; }
        public int LineDash { get => _level.LineDash; set => _level.LineDash = value; }

        public Argb Argb
        {
            // Colour moves between the domain Color and Argb channel by channel, in the same A, R,
            // G, B order both ways.
            get { var c = _level.Color; return Argb.From(c.A, c.R, c.G, c.B); }
            set => _level.Color = Color.FromArgb(value.A, value.R, value.G, value.B);
        }

        /// <summary>
        /// Bounds and steps of the row's width and dash values: width starts at 1 while dash may go
        /// down to 0, both in steps of 1.
        /// </summary>
        public int? MinLineWidth => 1;
        public int? MaxLineWidth => ChartConstants.MaxLineWidth;
        public int LineWidthStepSize => 1;
        public int? MinLineDash => 0;
        public int? MaxLineDash => ChartConstants.MaxLineDash;
        public int LineDashStepSize => 1;
    }

    /// <summary>A header over a group of levels; its levels show below it while it is expanded (from the start).</summary>
    public sealed class DrawingLevelGroupViewModel : NotifyPropertyChangedBase, IDrawingLevelGroupViewModel
    {
        public DrawingLevelGroupViewModel(string header, IEnumerable<IDrawingLevel> levels)
        {
            Header = header;
            // The rows are made once, from the levels enumerated here, so a level added to the
            // sequence later gets no row. Each row is cast to object to fit Children.
            Children = levels.Select(l => (object)new ExtendedDrawingLevelViewModel(l)).ToList();
        }

        public string Header { get; }
        /// <summary>
        /// Always true and with no setter, so a group is never collapsed and its levels always show
        /// under the header.
        /// </summary>
        public bool IsExpanded => true;
        public IList<object> Children { get; }
    }

    /// <summary>The levels of a drawing, under a header per group, each level editable in place.</summary>
    public sealed class DrawingLevelsListViewModel : NotifyPropertyChangedBase, IDrawingLevelsListViewModel
    {
        public DrawingLevelsListViewModel(IEnumerable<(string Header, IEnumerable<IDrawingLevel> Levels)> groups)
        {
            var levels = new Apps.TradeApp.ExpandableTreeItems();
            // Each (Header, Levels) pair becomes one root group, in the order given.
            levels.SetRoots(groups.Select(g => new DrawingLevelGroupViewModel(g.Header, g.Levels)));
            Levels = levels;
        }

        public string AnalyticScreenId => "DrawingLevelsList";

        public IExpandableCollectionAdapter Levels { get; }
    }

    /// <summary>"Change levels": opens the levels list of the drawing.</summary>
    public sealed class DrawingLevelsParameterViewModel : IDrawingLevelsParameterViewModel
    {
        public DrawingLevelsParameterViewModel(INavigationService navigationService, string header, IDrawingWithLevels drawing)
        {
            // drawing.Levels is read when the row is clicked, not when it is built, so each click
            // lists the levels as they are at that moment, under one group titled by header, in a
            // new list view model.
            ClickCommand = new MobileCommand(() => navigationService.Navigate(
                new DrawingLevelsListViewModel(new[] { (header, (IEnumerable<IDrawingLevel>)drawing.Levels) })));
        }

        public IMobileCommand ClickCommand { get; }
    }
}
