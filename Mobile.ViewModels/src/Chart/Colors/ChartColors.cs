/*
 * Holds the two fixed chart palettes, dark and light, and picks one by theme.
 * ChartColorConfiguration builds each palette once as a static instance. ChartColorsViewModel and
 * ColorConfigurationProvider both map Theme.Dark to the dark palette and every other theme to the
 * light one. The view model keeps the theme as its only state, and when the theme changes it also
 * announces Configuration, so anything bound to the colors refreshes together with the theme.
 */
using System.ComponentModel;
using Common.Domain.Application.Themes;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>The colors a chart draws with in one theme.</summary>
    public interface IChartColorConfiguration
    {
        Argb Background { get; }
        Argb AxisSeparator { get; }
        Argb AxisLabelForeground { get; }
        Argb GridStroke { get; }
        Argb PeriodSeparatorsStroke { get; }
        Argb TickVolume { get; }
        Argb ToolsPanelBackground { get; }
        Argb ToolsPanelTint { get; }
        Argb CrosshairMeasureStroke { get; }
        Argb PanelTitleForeground { get; }
        Argb MenuLabelForeground { get; }
        /// <summary>
        /// The same color as MenuLabelForeground with a lower alpha.
        /// </summary>
        Argb MenuLabelForeground_HalfTransparent { get; }
        Argb MenuLabelForeground_QuarterTransparent { get; }
        Argb ActiveHintTextColor { get; }
        Argb ConnectionStatusPanelTextArgb { get; }
        Argb ConnectionStatusPanelBackgroundArgb { get; }
        /// <summary>
        /// The sheet colors are typed as Color rather than Argb. The implementation converts them
        /// from the palette's own Argb values.
        /// </summary>
        Color SheetPanelBackground { get; }
        Color SheetPanelDivider { get; }
    }

    /// <summary>The chart's theme and its colors; both change together when the theme does.</summary>
    public interface IChartColorsViewModel : INotifyPropertyChanged
    {
        Theme Theme { get; }

        IChartColorConfiguration Configuration { get; }
    }

    /// <summary>A view model whose rows take the chart's colors (the settings lists of indicators and drawings).</summary>
    public interface IMainThreadChartColorsViewModelProvider
    {
        IChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }

    /// <summary>The dark and the light chart colors.</summary>
    public sealed class ChartColorConfiguration : IChartColorConfiguration
    {
        /// <summary>
        /// Both palettes are built once when the class initializes and are shared by every caller.
        /// The constructor is private, so no other instances exist and a palette can be compared by
        /// reference with Dark or Light.
        /// </summary>
        public static readonly ChartColorConfiguration Dark = new(dark: true);
        public static readonly ChartColorConfiguration Light = new(dark: false);

        private ChartColorConfiguration(bool dark)
        {
            // Shared foreground for the tools panel tint, panel titles and menu labels, so these
            // always match within a theme. The two transparent variants reuse its red, green and
            // blue.
            var fore = dark ? Argb.From(255, 230, 230, 230) : Argb.From(255, 33, 33, 33);
            Background = dark ? Argb.From(255, 0, 0, 0) : Argb.From(255, 255, 255, 255);
            AxisSeparator = dark ? Argb.From(255, 66, 66, 66) : Argb.From(255, 214, 214, 214);
            AxisLabelForeground = dark ? Argb.From(255, 158, 158, 158) : Argb.From(255, 97, 97, 97);
            GridStroke = dark ? Argb.From(255, 33, 33, 33) : Argb.From(255, 238, 238, 238);
            PeriodSeparatorsStroke = dark ? Argb.From(255, 80, 80, 80) : Argb.From(255, 189, 189, 189);
            TickVolume = dark ? Argb.From(255, 96, 125, 139) : Argb.From(255, 144, 164, 174);
            ToolsPanelBackground = dark ? Argb.From(255, 28, 28, 28) : Argb.From(255, 245, 245, 245);
            // The tools panel's icons take the menu labels' color.
            ToolsPanelTint = fore;
            CrosshairMeasureStroke = dark ? Argb.From(255, 255, 193, 7) : Argb.From(255, 255, 143, 0);
            PanelTitleForeground = fore;
            MenuLabelForeground = fore;
            // Alpha 128 of 255 gives about half opacity, and the next line's 64 gives about a
            // quarter. The color channels stay those of fore.
            MenuLabelForeground_HalfTransparent = Argb.From(128, fore.R, fore.G, fore.B);
            MenuLabelForeground_QuarterTransparent = Argb.From(64, fore.R, fore.G, fore.B);
            ActiveHintTextColor = dark ? Argb.From(255, 100, 181, 246) : Argb.From(255, 25, 118, 210);
            // The status text is the same in both themes; only its background differs.
            ConnectionStatusPanelTextArgb = Argb.From(255, 255, 255, 255);
            ConnectionStatusPanelBackgroundArgb = dark ? Argb.From(255, 183, 28, 28) : Argb.From(255, 211, 47, 47);
            // A sheet lies on the tools panel and is divided like the axes.
            SheetPanelBackground = Color.FromArgb(ToolsPanelBackground.A, ToolsPanelBackground.R, ToolsPanelBackground.G, ToolsPanelBackground.B);
            SheetPanelDivider = Color.FromArgb(AxisSeparator.A, AxisSeparator.R, AxisSeparator.G, AxisSeparator.B);
        }

        public Argb Background { get; }
        public Argb AxisSeparator { get; }
        public Argb AxisLabelForeground { get; }
        public Argb GridStroke { get; }
        public Argb PeriodSeparatorsStroke { get; }
        public Argb TickVolume { get; }
        public Argb ToolsPanelBackground { get; }
        public Argb ToolsPanelTint { get; }
        public Argb CrosshairMeasureStroke { get; }
        public Argb PanelTitleForeground { get; }
        public Argb MenuLabelForeground { get; }
        public Argb MenuLabelForeground_HalfTransparent { get; }
        public Argb MenuLabelForeground_QuarterTransparent { get; }
        public Argb ActiveHintTextColor { get; }
        public Argb ConnectionStatusPanelTextArgb { get; }
        public Argb ConnectionStatusPanelBackgroundArgb { get; }
        public Color SheetPanelBackground { get; }
        public Color SheetPanelDivider { get; }
    }

    /// <summary>Follows the app's theme.</summary>
    public sealed class ChartColorsViewModel : Base.NotifyPropertyChangedBase, IChartColorsViewModel
    {
        /// <summary>
        /// The only state. Configuration is derived from it on every read.
        /// </summary>
        private Theme _theme;

        public ChartColorsViewModel(Theme theme)
        {
            _theme = theme;
        }

        public Theme Theme
        {
            get => _theme;
            set
            {
                // Configuration depends on the theme, so it is announced as well. This happens
                // only when SetProperty reports an actual change, so setting the same theme again
                // raises nothing.
                if (SetProperty(ref _theme, value))
                    RaisePropertyChanged(nameof(Configuration));
            }
        }

        /// <summary>
        /// Any theme value other than Theme.Dark gets the light palette.
        /// </summary>
        public IChartColorConfiguration Configuration => _theme == Theme.Dark ? ChartColorConfiguration.Dark : ChartColorConfiguration.Light;
    }
}

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>The chart colors of a theme.</summary>
    public interface IColorConfigurationProvider
    {
        IChartColorConfiguration GetConfiguration(Common.Domain.Application.Themes.Theme theme);
    }

    /// <summary>
    /// Stateless and marked for export under IColorConfigurationProvider. It applies the same
    /// dark-or-light mapping as ChartColorsViewModel.Configuration but holds no theme.
    /// </summary>
    [Core.Container.Attributes.Export(typeof(IColorConfigurationProvider))]
    public sealed class ColorConfigurationProvider : IColorConfigurationProvider
    {
        public IChartColorConfiguration GetConfiguration(Common.Domain.Application.Themes.Theme theme) =>
            theme == Common.Domain.Application.Themes.Theme.Dark ? ChartColorConfiguration.Dark : ChartColorConfiguration.Light;
    }
}
