using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.FibonacciFan;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Text;
using Common.Domain.Drawings.VerticalLine;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Dialogs.ColorPicker;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// The sheets of the drawing picked on the full-screen chart: its editor, its points (coordinates) and its levels. A locked
    /// drawing keeps its points: their fields are read-only and a value given to them is refused.
    /// </summary>
    public static class DrawingSheets
    {
        /// <summary>
        /// The editor: the text of a text drawing, the colour (its rows: the ready colours and the colour picker, the lines' width and
        /// dash), then the drawing's on/off options; Advanced opens all its settings.
        /// </summary>
        public static DrawingDetailsSheetViewModel Editor(IMainThreadDrawing drawing, IColorSelectionService colors, Action advanced)
        {
            var color = DrawingViewModel.ColorOf(drawing, colors);
            var colorRows = new List<object> { new ColorRowParameterViewModel(color, DrawingViewModel.Palette) };
            colorRows.AddRange(DrawingViewModel.LineOf(drawing));
            // The colour's icon (the sheet tints it with the colour) and the options' icons: chosen here, the code names none.
            var parameters = new List<IDrawingParametersSheetParameterViewModel>
            {
                new DrawingParametersSheetColorParameterViewModel(SheetDrawingParameterIcon.Placement, true, () => color.Argb, colorRows)
            };
            if (drawing is IDrawingWithExtendToInfinityOption extend)
                parameters.Add(new DrawingParametersSheetToggleParameterViewModel(SheetDrawingParameterIcon.ExtendRight, true, () => extend.ExtendToInfinity, v => extend.ExtendToInfinity = v));
            if (drawing is IShowPrices prices)
                parameters.Add(new DrawingParametersSheetToggleParameterViewModel(SheetDrawingParameterIcon.ShowLabel, parameters.Count == 1, () => prices.ShowPrices, v => prices.ShowPrices = v));
            var text = drawing is IMainThreadText textDrawing ? new TextParameterViewModel(() => textDrawing.Text, v => textDrawing.Text = v, 100) : null;
            return new DrawingDetailsSheetViewModel(parameters, text, advanced);
        }

        /// <summary>
        /// A parameter per point of the drawing, in the order they are placed (A, B, C), its rows the point's price (in the symbol's digits)
        /// and time; a horizontal line has only its price, a vertical line only its time. The first point's rows show at once.
        /// </summary>
        public static DrawingCoordinatesSheetViewModel Coordinates(IMainThreadDrawing drawing, int digits)
        {
            bool Editable() => !drawing.IsLocked;

            // A value is refused while the drawing is locked; the field then reads the point again.
            Action<T> Move<T>(Action<T> set, Action moved) => v =>
            {
                if (!Editable())
                    return;
                set(v);
                moved();
            };

            IEnumerable<IReadOnlyList<object>> points = drawing switch
            {
                IHorizontalLine line => new[] { new object[] { Price(() => line.Price, Move<double?>(v => line.Price = v, drawing.RaisePointsUpdatedFromUIThread), digits, Editable) } },
                IVerticalLine line => new[] { new object[] { Time(() => line.DateTime, Move<DateTime>(v => line.DateTime = v, drawing.RaisePointsUpdatedFromUIThread), Editable) } },
                _ => DrawingAnchors.GetAll(drawing).Select(p => new object[]
                {
                    Price(() => p.Price, Move<double?>(v => p.Price = v, drawing.RaisePointsUpdatedFromUIThread), digits, Editable),
                    Time(() => p.DateTime, Move<DateTime>(v => p.DateTime = v, drawing.RaisePointsUpdatedFromUIThread), Editable),
                }),
            };
            var sheet = new DrawingCoordinatesSheetViewModel(points.Select((rows, i) =>
                (IDrawingParametersSheetParameterViewModel)new DrawingParametersSheetParameterViewModel(PointIcons[Math.Min(i, PointIcons.Length - 1)], i == 0, rows)).ToList());
            sheet.Parameters.FirstOrDefault()?.TapCommand.Execute();
            return sheet;
        }

        /// <summary>A row per level of the drawing: shown or not, and where (in percent of the drawing's range).</summary>
        public static DrawingLevelsSheetViewModel Levels(IDrawingWithLevels drawing) =>
            new(drawing.Levels.Select(l => (object)new LevelDrawingParameterViewModel(l)));

        /// <summary>A fan's price levels and time levels, a row per level as in the levels sheet; the price levels' rows show at once.</summary>
        public static PriceTimeLevelsSheetViewModel PriceTimeLevels(IMainThreadFibonacciFan fan)
        {
            IReadOnlyList<object> Rows(IDrawingLevel[] levels) => levels.Select(l => (object)new LevelDrawingParameterViewModel(l)).ToList();
            var sheet = new PriceTimeLevelsSheetViewModel(new IDrawingParametersSheetTextParameterViewModel[]
            {
                new DrawingParametersSheetTextParameterViewModel(MobileStrings.Price, true, Rows(fan.PriceLevels)),
                new DrawingParametersSheetTextParameterViewModel(MobileStrings.Time, false, Rows(fan.TimeLevels)),
            });
            sheet.Parameters[0].TapCommand.Execute();
            return sheet;
        }

        /// <summary>The points' icons, the letters A, B and C: chosen here, the code names none.</summary>
        private static readonly SheetDrawingParameterIcon[] PointIcons =
            { SheetDrawingParameterIcon.AlphabeticUpLeftIcon, SheetDrawingParameterIcon.AlphabeticUpRightIcon, SheetDrawingParameterIcon.AlphabeticUpCenterIcon };

        private static PriceParameterViewModel Price(Func<double?> get, Action<double?> set, int digits, Func<bool> editable) =>
            new(MobileStrings.Price, () => get() is { } price ? Math.Round((decimal)price, digits) : null, v => set((double?)v), digits, editable);

        private static DateTimeParameterViewModel Time(Func<DateTime?> get, Action<DateTime> set, Func<bool> editable) =>
            new(() => get() ?? default, set, editable);
    }
}
