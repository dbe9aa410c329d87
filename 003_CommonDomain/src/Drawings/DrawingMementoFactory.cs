/*
 * Builds a new persisted memento for a requested drawing type and fills it with the style last
 * used for that type, so a newly placed drawing starts out like the previous one. Create picks the
 * memento class in a switch. The Fibonacci and pitchfork types get copies of the last-edited level
 * lists through GetLastEditedLevels. A second pass then applies opacity and either the
 * text-specific settings or the general colour, dash and width. Retracement, expansion, timezones
 * and pitchfork creation run inside startup performance measurements. The level stores are Lazy
 * and are resolved only for the types that use them.
 */
using System;
using System.Linq;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.Ellipse;
using Common.Domain.Drawings.FibonacciArc;
using Common.Domain.Drawings.FibonacciArc.Levels;
using Common.Domain.Drawings.FibonacciExpansion;
using Common.Domain.Drawings.FibonacciExpansion.Levels;
using Common.Domain.Drawings.FibonacciFan;
using Common.Domain.Drawings.FibonacciFan.Levels;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Drawings.FibonacciTimezones;
using Common.Domain.Drawings.FibonacciTimezones.Levels;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Pitchfork;
using Common.Domain.Drawings.Pitchfork.Levels;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Text;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Drawings.VerticalLine;
using Common.Domain.Extensions;
using Common.Domain.Persistence.Drawings;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Common.Domain.Drawings
{
    /// <summary>
    /// Exported as the single shared IDrawingMementoFactory. It holds only readonly injected
    /// providers.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDrawingMementoFactory))]
    public class DrawingMementoFactory : IDrawingMementoFactory
    {
        private readonly ILastEditedDrawingParametersProvider _lastEditedDrawingParametersProvider;
        private readonly Lazy<ILastEditedFibonacciArcLevels> _lastEditedFibonacciArcLevels;
        private readonly Lazy<ILastEditedFibonacciExpansionLevels> _lastEditedFibonacciExpansionLevels;
        private readonly Lazy<ILastEditedFibonacciFanLevels> _lastEditedFibonacciFanLevels;
        private readonly Lazy<ILastEditedFibonacciLevels> _lastEditedFibonacciLevels;
        private readonly Lazy<ILastEditedFibonacciTimezonesLevels> _lastEditedFibonacciTimezonesLevels;
        private readonly Lazy<ILastEditedPitchforkAndrewsLevels> _lastEditedPitchforkAndrewsLevels;
        private readonly Lazy<ILastEditedPitchforkModifiedSchiffLevels> _lastEditedPitchforkModifiedSchiffLevels;
        private readonly Lazy<ILastEditedPitchforkSchiffLevels> _lastEditedPitchforkSchiffLevels;
        private readonly ILastEditedTextDrawingParametersProvider _lastEditedTextDrawingParametersProvider;

        /// <summary>
        /// The constructor stores the providers without reading any Lazy.Value, so no level store
        /// is built until a memento that needs one is requested.
        /// </summary>
        public DrawingMementoFactory(
            Lazy<ILastEditedFibonacciLevels> lastEditedFibonacciLevels,
            Lazy<ILastEditedFibonacciExpansionLevels> lastEditedFibonacciExpansionLevels,
            Lazy<ILastEditedPitchforkSchiffLevels> lastEditedPitchforkSchiffLevels,
            Lazy<ILastEditedPitchforkAndrewsLevels> lastEditedPitchforkAndrewsLevels,
            Lazy<ILastEditedPitchforkModifiedSchiffLevels> lastEditedPitchforkModifiedSchiffLevels,
            Lazy<ILastEditedFibonacciTimezonesLevels> lastEditedFibonacciTimezonesLevels,
            Lazy<ILastEditedFibonacciArcLevels> lastEditedFibonacciArcLevels,
            Lazy<ILastEditedFibonacciFanLevels> lastEditedFibonacciFanLevels,
            ILastEditedDrawingParametersProvider lastEditedDrawingParametersProvider,
            ILastEditedTextDrawingParametersProvider lastEditedTextDrawingParametersProvider)
        {
            _lastEditedFibonacciLevels = lastEditedFibonacciLevels;
            _lastEditedFibonacciExpansionLevels = lastEditedFibonacciExpansionLevels;
            _lastEditedPitchforkSchiffLevels = lastEditedPitchforkSchiffLevels;
            _lastEditedPitchforkAndrewsLevels = lastEditedPitchforkAndrewsLevels;
            _lastEditedPitchforkModifiedSchiffLevels = lastEditedPitchforkModifiedSchiffLevels;
            _lastEditedFibonacciTimezonesLevels = lastEditedFibonacciTimezonesLevels;
            _lastEditedFibonacciArcLevels = lastEditedFibonacciArcLevels;
            _lastEditedFibonacciFanLevels = lastEditedFibonacciFanLevels;
            _lastEditedDrawingParametersProvider = lastEditedDrawingParametersProvider;
            _lastEditedTextDrawingParametersProvider = lastEditedTextDrawingParametersProvider;
        }

        /// <summary>
        /// Works in two phases. The switch picks and creates the memento, including any level
        /// copies. The checks after it then apply styling by memento kind. For example,
        /// PitchforkSchiff gives a PitchforkMemento with the Schiff levels and
        /// PitchforkType.Schiff, then colour, dash and width are looked up under PitchforkSchiff,
        /// so each pitchfork kind keeps its own style.
        /// </summary>
        public DrawingMemento Create(DrawingType drawingType)
        {
            DrawingMemento drawingMemento;
            switch (drawingType)
            {
                case DrawingType.HorizontalLine:
                    drawingMemento = new HorizontalLineMemento();
                    break;
                case DrawingType.VerticalLine:
                    drawingMemento = new VerticalLineMemento();
                    break;
                case DrawingType.TrendLine:
                    drawingMemento = new TrendLineMemento();
                    break;
                case DrawingType.Ray:
                    drawingMemento = new RayMemento();
                    break;
                case DrawingType.ArrowLine:
                    drawingMemento = new ArrowLineMemento();
                    break;
                case DrawingType.FibonacciRetracement:
                    drawingMemento = CreateFibonacciRetracementMemento();
                    break;
                case DrawingType.FibonacciExpansion:
                    drawingMemento = CreateFibonacciExpansionMemento();
                    break;
                case DrawingType.EquidistantPriceChannel:
                    drawingMemento = new EquidistantPriceChannelMemento();
                    break;
                case DrawingType.Rectangle:
                    drawingMemento = new RectangleMemento();
                    break;
                case DrawingType.Text:
                    drawingMemento = new TextMemento();
                    break;
                case DrawingType.Ellipse:
                    drawingMemento = new EllipseMemento();
                    break;
                case DrawingType.Triangle:
                    drawingMemento = new TriangleMemento();
                    break;
                case DrawingType.PitchforkAndrews:
                    // The Lazy store is resolved here, before CreatePitchforkMemento starts its
                    // measurement. Any first-time creation of the pitchfork level store is
                    // therefore not included in the measured time.
                    drawingMemento = CreatePitchforkMemento(PitchforkType.Andrews, _lastEditedPitchforkAndrewsLevels.Value);
                    break;
                case DrawingType.PitchforkSchiff:
                    drawingMemento = CreatePitchforkMemento(PitchforkType.Schiff, _lastEditedPitchforkSchiffLevels.Value);
                    break;
                case DrawingType.PitchforkModifiedSchiff:
                    drawingMemento = CreatePitchforkMemento(PitchforkType.ModifiedSchiff, _lastEditedPitchforkModifiedSchiffLevels.Value);
                    break;
                case DrawingType.FibonacciArc:
                    // The arc memento is built inline without a performance measurement. Its
                    // levels come from the arc store only.
                    drawingMemento = new FibonacciArcMemento
                    {
                        Levels = GetLastEditedLevels(_lastEditedFibonacciArcLevels.Value.Levels)
                    };
                    break;
                case DrawingType.FibonacciTimezones:
                    drawingMemento = CreateFibonacciTimezonesMemento();
                    break;
                case DrawingType.FibonacciFan:
                    // The fan holds separate price and time level lists, each copied from its own
                    // property of the fan store.
                    drawingMemento = new FibonacciFanMemento
                    {
                        PriceLevels = GetLastEditedLevels(_lastEditedFibonacciFanLevels.Value.PriceLevels),
                        TimeLevels = GetLastEditedLevels(_lastEditedFibonacciFanLevels.Value.TimeLevels)
                    };
                    break;
                default:
                    // Types without a case stop here with ArgumentOutOfRangeException, before any
                    // styling is applied.
                    throw new ArgumentOutOfRangeException(nameof(drawingType), drawingType, null);
            }

            // Text is left out of this step because its OpacityPercent is set from the border
            // opacity in the text branch below. Mementos that are not DrawingMementoWithOpacity
            // get no opacity at all.
            if (drawingMemento is DrawingMementoWithOpacity drawingMementoWithOpacity && !(drawingMementoWithOpacity is TextMemento))
            {
                drawingMementoWithOpacity.OpacityPercent = _lastEditedDrawingParametersProvider.GetOpacity(drawingType);
            }

            // A text memento's Color and OpacityPercent hold the border settings. Separate fields
            // carry the text and background colours with their opacities, plus the text size, all
            // from the text provider.
            if (drawingMemento is TextMemento textMemento)
            {
                textMemento.Color = _lastEditedTextDrawingParametersProvider.GetBorderColor().ToColorMemento();
                textMemento.OpacityPercent = _lastEditedTextDrawingParametersProvider.GetBorderOpacity();
                textMemento.TextColor = _lastEditedTextDrawingParametersProvider.GetTextColor().ToColorMemento();
                textMemento.TextColorOpacityPercent = _lastEditedTextDrawingParametersProvider.GetTextOpacity();
                textMemento.BackgroundColor = _lastEditedTextDrawingParametersProvider.GetBackgroundColor().ToColorMemento();
                textMemento.BackgroundColorOpacityPercent = _lastEditedTextDrawingParametersProvider.GetBackgroundOpacity();
                textMemento.TextSize = _lastEditedTextDrawingParametersProvider.GetTextSize();
            }
            else
            {
                // Every non-text memento gets colour, dash and width looked up by drawingType.
                // Text never receives LineDash or LineWidth from this factory.
                drawingMemento.Color = _lastEditedDrawingParametersProvider.GetColor(drawingType).ToColorMemento();
                drawingMemento.LineDash = _lastEditedDrawingParametersProvider.GetLineDash(drawingType);
                drawingMemento.LineWidth = _lastEditedDrawingParametersProvider.GetLineWidth(drawingType);
            }
            
            return drawingMemento;
        }

        /// <summary>
        /// Resolving the retracement level store happens inside the using block, so a first-time
        /// Lazy creation counts toward this measurement. Disposing the measurement ends it even if
        /// copying the levels throws.
        /// </summary>
        private FibonacciRetracementMemento CreateFibonacciRetracementMemento()
        {
            using (StartupPerformanceService.Instance.Measure("Create FibonacciRetracementMemento"))
            {
                var levels = GetLastEditedLevels(_lastEditedFibonacciLevels.Value.Levels);
                var fibonacciMemento = new FibonacciRetracementMemento
                {
                    Levels = levels
                };
                return fibonacciMemento;
            }
        }

        private FibonacciExpansionMemento CreateFibonacciExpansionMemento()
        {
            using (StartupPerformanceService.Instance.Measure("Create FibonacciExpansionMemento"))
            {
                var levels = GetLastEditedLevels(_lastEditedFibonacciExpansionLevels.Value.Levels);
                return new FibonacciExpansionMemento
                {
                    Levels = levels
                };
            }
        }

        /// <summary>
        /// Shared by all three pitchfork kinds. The caller chooses both the level store and the
        /// PitchforkType, so passing a mismatched pair would give a memento whose levels belong to
        /// another kind.
        /// </summary>
        private static PitchforkMemento CreatePitchforkMemento(PitchforkType pitchforkType, ILastEditedLevels lastEditedLevels)
        {
            using (StartupPerformanceService.Instance.Measure("Create PitchforkMemento"))
            {
                var levels = GetLastEditedLevels(lastEditedLevels.Levels);
                return new PitchforkMemento
                {
                    Levels = levels,
                    PitchforkType = pitchforkType
                };
            }
        }

        /// <summary>
        /// Same pattern as the retracement case, using the timezones level store and its own
        /// measurement label.
        /// </summary>
        private FibonacciTimezonesMemento CreateFibonacciTimezonesMemento()
        {
            using (StartupPerformanceService.Instance.Measure("Create FibonacciTimezonesMemento"))
            {
                var levels = GetLastEditedLevels(_lastEditedFibonacciTimezonesLevels.Value.Levels);
                return new FibonacciTimezonesMemento
                {
                    Levels = levels
                };
            }
        }

        /// <summary>
        /// Copies five fields of each level, namely percentage, visibility, dash, width and colour,
        /// into new DrawingLevelMemento objects. Each colour is turned into a ColorMemento. Count
        /// and order are preserved, and an empty list gives an empty array.
        /// </summary>
        private static DrawingLevelMemento[] GetLastEditedLevels(IDrawingLevel[] lastEditedLevels)
        {
            return lastEditedLevels.Select(level => new DrawingLevelMemento
            {
                Percentage = level.Percentage,
                IsDisplayed = level.IsDisplayed,
                LineDash = level.LineDash,
                LineWidth = level.LineWidth,
                Color = level.Color.ToColorMemento()
            }).ToArray();
        }
    }
}
