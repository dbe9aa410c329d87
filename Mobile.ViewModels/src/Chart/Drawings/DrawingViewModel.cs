/*
 * Backs one row of the chart's drawing list: commands that remove the drawing, flip its lock and
 * expand or collapse the row, plus the settings rows shown under it. The settings are built once
 * in the constructor by checking which capability interfaces the drawing implements. The shared
 * colour and line rows come from static helpers whose setters write to the drawing and to its
 * levels together. The colour and navigation services are optional, and without navigation no
 * levels row is made.
 */
using System.Collections.Generic;
using Common.Domain.Chart;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Text;
using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// One drawing in the chart's drawing list: its name, lock state, delete button and an expandable settings group.
    /// </summary>
    public sealed class DrawingViewModel : NotifyPropertyChangedBase, IExpandableGroup
    {
        /// <summary>
        /// Rows start collapsed; only ToggleIsExpandedCommand changes this.
        /// </summary>
        private bool _isExpanded;

        public DrawingViewModel(IMainThreadDrawing drawing, IMainThreadDrawingRepository repository,
            IColorSelectionService colorSelectionService = null, INavigationService navigationService = null)
        {
            Drawing = drawing;
            RemoveCommand = new MobileCommand(() => repository.Remove(Drawing));
            ToggleLockCommand = new MobileCommand(() =>
            {
                // IsLocked only reads through to the drawing, so after the flag is flipped the
                // change has to be announced here for bindings to see it.
                Drawing.IsLocked = !Drawing.IsLocked;
                RaisePropertyChanged(nameof(IsLocked));
            });
            ToggleIsExpandedCommand = new MobileCommand(() => IsExpanded = !IsExpanded);
            // Built once, so a drawing that gains or loses a capability later keeps the rows it
            // had at construction.
            Children = CreateSettings(drawing, colorSelectionService, navigationService);
        }

        /// <summary>
        /// Title splits the drawing type's name before each capital that follows a lower-case
        /// letter: "HorizontalLine" becomes "Horizontal Line", while a run of capitals stays
        /// joined.
        /// </summary>
        public IMainThreadDrawing Drawing { get; }

        /// <summary>The drawing's kind in words, e.g. "Fibonacci Retracement".</summary>
        public string Title => System.Text.RegularExpressions.Regex.Replace(Drawing.DrawingType.ToString(), "(?<=[a-z])(?=[A-Z])", " ");

        public bool IsLocked => Drawing.IsLocked;

        public bool IsExpanded
        {
            get => _isExpanded;
            private set => SetProperty(ref _isExpanded, value);
        }

        /// <summary>The drawing's settings rows, shown under it while it is expanded.</summary>
        public IList<object> Children { get; }

        public IMobileCommand RemoveCommand { get; }

        public IMobileCommand ToggleLockCommand { get; }

        public IMobileCommand ToggleIsExpandedCommand { get; }

        /// <summary>
        /// Rows are added in a fixed order, which is the order they show: text, price, colour (with
        /// opacity when supported), line width and dash, the on/off switches, magnet type, then
        /// levels.
        /// </summary>
        private List<object> CreateSettings(IMainThreadDrawing d, IColorSelectionService colors, INavigationService navigation)
        {
            var rows = new List<object>();
            if (d is IMainThreadText text)
                rows.Add(new TextParameterViewModel(() => text.Text, v => text.Text = v, 100));
            // The price row converts between the drawing's double? and the row's decimal?, and its
            // last delegate yields false while the drawing is locked, which ties the row to the
            // lock state.
            if (d is IHorizontalLine line)
                rows.Add(new PriceParameterViewModel(MobileStrings.Price, () => (decimal?)line.Price, v => line.Price = (double?)v, 5, () => !d.IsLocked));
            // One colour parameter from ColorOf: its getter converts the drawing's Color to Argb
            // and its setter recolours the drawing and its levels. With opacity support the same
            // instance backs both the combined row and its palette row, so both show one value;
            // otherwise it is added alone.
            var color = ColorOf(d, colors);
            if (d is IDrawingWithOpacity withOpacity)
                rows.Add(new ColorAndOpacityRowParameterViewModel(color, new ColorRowParameterViewModel(color, Palette),
                    new SliderOpacityDrawingParameterViewModel(() => withOpacity.OpacityPercent, v => withOpacity.OpacityPercent = v, withOpacity.MaxOpacity)));
            else
                rows.Add(color);
            // LineOf gives width then dash, each bounded by ChartConstants and stepped by 1; their
            // setters also change every level's width or dash.
            rows.AddRange(LineOf(d));
            if (d is IShowPrices showPrices)
                rows.Add(new SwitchBooleanParameterViewModel("Show prices", () => showPrices.ShowPrices, v => showPrices.ShowPrices = v));
            if (d is IDrawingWithShowAngleOption angle)
                rows.Add(new SwitchBooleanParameterViewModel("Show angle", () => angle.ShowAngle, v => angle.ShowAngle = v));
            if (d is IDrawingWithExtendToInfinityOption extend)
                rows.Add(new SwitchBooleanParameterViewModel("Extend", () => extend.ExtendToInfinity, v => extend.ExtendToInfinity = v));
            rows.Add(new MagnetTypeThreeButtonsParameterViewModel(() => d.MagnetType, v => d.MagnetType = v));
            // Needs both the levels capability and a navigation service; the list it opens is
            // titled with Title.
            if (d is IDrawingWithLevels withLevels && navigation != null)
                rows.Add(new DrawingLevelsParameterViewModel(navigation, Title, withLevels));
            return rows;
        }

        /// <summary>The drawing's colour (its levels' too), picked in the colour picker.</summary>
        internal static DrawingColorParameterViewModel ColorOf(IMainThreadDrawing d, IColorSelectionService colors) =>
            new(MobileStrings.Color, () => ToArgb(d.Color), a => d.SetColorIncludingLevels(Color.FromArgb(a.A, a.R, a.G, a.B)), colors);

        /// <summary>The width and dash of the drawing's lines (its levels' too).</summary>
        internal static IEnumerable<object> LineOf(IMainThreadDrawing d) => new object[]
        {
            new DrawingNumberParameterViewModel<int>(MobileStrings.LineWidth, () => d.LineWidth, d.SetLineWidthIncludingLevels, ChartConstants.MinLineWidth, ChartConstants.MaxLineWidth, 1),
            new DrawingNumberParameterViewModel<int>(MobileStrings.LineDash, () => d.LineDash, d.SetLineDashIncludingLevels, ChartConstants.MinLineDash, ChartConstants.MaxLineDash, 1),
        };

        private static Argb ToArgb(Color c) => Argb.From(c.A, c.R, c.G, c.B);

        /// <summary>The ready colours of a drawing's colour row.</summary>
        internal static readonly Argb[] Palette =
        {
            Argb.From(255, 255, 255, 255), Argb.From(255, 0, 0, 0), Argb.From(255, 244, 67, 54), Argb.From(255, 76, 175, 80),
            Argb.From(255, 33, 150, 243), Argb.From(255, 255, 193, 7), Argb.From(255, 156, 39, 176),
        };
    }
}
