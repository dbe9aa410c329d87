/*
 * Builds live drawings in two ways. Create rebuilds one from a stored memento by testing the
 * memento's runtime type. CreatePrototype makes a fresh drawing of a requested type, seeded with a
 * new id base from the guid service, the chart's default magnet type and the style last used for
 * that type. The Fibonacci and pitchfork prototypes get copies of the last-edited level lists
 * through CreateLevelPrototypes. Text takes its colours, opacities and size from a separate text
 * provider. The level stores are held as Lazy and are resolved only when a drawing that needs them
 * is created.
 */
using System;
using System.Linq;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.Beam.Prototypes;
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
using Common.Domain.Drawings.Magnet;
using Common.Domain.Drawings.Pitchfork;
using Common.Domain.Drawings.Pitchfork.Levels;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Text;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Drawings.VerticalLine;
using Common.Domain.Persistence.Drawings;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Guid;
using Core.Framework.Extension.System;
using NotSupportedException = System.NotSupportedException;

namespace Common.Domain.Drawings
{
    /// <summary>
    /// Registered with the container as the one shared IDrawingFactory instance. Its fields are all
    /// readonly injected providers, so calls share no mutable state held here.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDrawingFactory))]
    public sealed class DrawingFactory : IDrawingFactory
    {
        private readonly IChartDefaultMagnetTypeProvider _defaultMagnetTypeProvider;
        private readonly IGuidService _guidService;
        private readonly ILastEditedDrawingParametersProvider _lastEditedDrawingParametersProvider;
        /// <summary>
        /// Each level store is wrapped in Lazy, so it is not created until a case below reads its
        /// Value. Creating a prototype of any other type never touches it.
        /// </summary>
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
        /// The constructor only stores its dependencies and never reads any Lazy.Value. Building
        /// the factory therefore does not build any level store.
        /// </summary>
        public DrawingFactory(
            IGuidService guidService,
            Lazy<ILastEditedFibonacciLevels> lastEditedFibonacciLevels,
            Lazy<ILastEditedFibonacciExpansionLevels> lastEditedFibonacciExpansionLevels,
            Lazy<ILastEditedPitchforkSchiffLevels> lastEditedPitchforkSchiffLevels,
            Lazy<ILastEditedPitchforkAndrewsLevels> lastEditedPitchforkAndrewsLevels,
            Lazy<ILastEditedPitchforkModifiedSchiffLevels> lastEditedPitchforkModifiedSchiffLevels,
            Lazy<ILastEditedFibonacciTimezonesLevels> lastEditedFibonacciTimezonesLevels,
            IChartDefaultMagnetTypeProvider defaultMagnetTypeProvider,
            ILastEditedTextDrawingParametersProvider lastEditedTextDrawingParametersProvider,
            ILastEditedDrawingParametersProvider lastEditedDrawingParametersProvider,
            Lazy<ILastEditedFibonacciArcLevels> lastEditedFibonacciArcLevels,
            Lazy<ILastEditedFibonacciFanLevels> lastEditedFibonacciFanLevels)
        {
            _guidService = guidService;
            _lastEditedFibonacciLevels = lastEditedFibonacciLevels;
            _lastEditedFibonacciExpansionLevels = lastEditedFibonacciExpansionLevels;
            _lastEditedPitchforkSchiffLevels = lastEditedPitchforkSchiffLevels;
            _lastEditedPitchforkAndrewsLevels = lastEditedPitchforkAndrewsLevels;
            _lastEditedPitchforkModifiedSchiffLevels = lastEditedPitchforkModifiedSchiffLevels;
            _lastEditedFibonacciTimezonesLevels = lastEditedFibonacciTimezonesLevels;
            _defaultMagnetTypeProvider = defaultMagnetTypeProvider;
            _lastEditedTextDrawingParametersProvider = lastEditedTextDrawingParametersProvider;
            _lastEditedDrawingParametersProvider = lastEditedDrawingParametersProvider;
            _lastEditedFibonacciArcLevels = lastEditedFibonacciArcLevels;
            _lastEditedFibonacciFanLevels = lastEditedFibonacciFanLevels;
        }
        
        /// <summary>
        /// Rebuilds a drawing from persisted state. The matching memento is handed to the drawing's
        /// constructor together with originalDrawingId. Nothing from the last-edited providers is
        /// applied, so the memento's own saved style is kept.
        /// </summary>
        public IMainThreadDrawing Create(DrawingMemento memento, String originalDrawingId)
        {
            // The tests run top to bottom and the first type that matches wins. If one memento
            // class ever derived from another, the derived check would have to sit above its base.
            if (memento is HorizontalLineMemento horizontalLineMemento)
            {
                return new HorizontalLine.HorizontalLine(horizontalLineMemento, originalDrawingId);
            }

            if (memento is VerticalLineMemento verticalLineMemento)
            {
                return new VerticalLine.VerticalLine(verticalLineMemento, originalDrawingId);
            }

            if (memento is TrendLineMemento trendLineMemento)
            {
                return new MainThreadTrendLine(trendLineMemento, originalDrawingId);
            }

            if (memento is RayMemento rayMemento)
            {
                return new MainThreadRay(rayMemento, originalDrawingId);
            }

            if (memento is ArrowLineMemento arrowLineMemento)
            {
                return new MainThreadArrowLine(arrowLineMemento, originalDrawingId);
            }

            if (memento is FibonacciRetracementMemento fibonacciRetracementMemento)
            {
                return new MainThreadFibonacciRetracement(fibonacciRetracementMemento, originalDrawingId);
            }

            if (memento is FibonacciExpansionMemento fibonacciExpansionMemento)
            {
                return new MainThreadFibonacciExpansion(fibonacciExpansionMemento, originalDrawingId);
            }

            if (memento is EquidistantPriceChannelMemento equidistantPriceChannelMemento)
            {
                return new MainThreadEquidistantPriceChannel(equidistantPriceChannelMemento, originalDrawingId);
            }

            if (memento is TextMemento textMemento)
            {
                return new MainThreadText(textMemento, originalDrawingId);
            }

            if (memento is EllipseMemento ellipseMemento)
            {
                return new MainThreadEllipse(ellipseMemento, originalDrawingId);
            }

            if (memento is RectangleMemento rectangleMemento)
            {
                return new MainThreadRectangle(rectangleMemento, originalDrawingId);
            }

            if (memento is TriangleMemento triangleMemento)
            {
                return new MainThreadTriangle(triangleMemento, originalDrawingId);
            }

            // One memento type covers the Andrews, Schiff and modified Schiff pitchforks alike.
            // DrawingMementoFactory stores the kind on the memento as PitchforkType.
            if (memento is PitchforkMemento pitchforkMemento)
            {
                return new MainThreadPitchfork(pitchforkMemento, originalDrawingId);
            }

            if (memento is FibonacciArcMemento fibonacciArcMemento)
            {
                return new MainThreadFibonacciArc(fibonacciArcMemento, originalDrawingId);
            }

            if (memento is FibonacciTimezonesMemento fibonacciTimezonesMemento)
            {
                return new MainThreadFibonacciTimezones(fibonacciTimezonesMemento, originalDrawingId);
            }

            if (memento is FibonacciFanMemento fibonacciFanMemento)
            {
                return new MainThreadFibonacciFan(fibonacciFanMemento, originalDrawingId);
            }

            // Reached for any memento type not tested above. A null memento fails every is test,
            // because is returns false for null, and then memento.GetType() throws
            // NullReferenceException.
            throw new NotSupportedException(memento.GetType().Name + " ");
        }
        
        /// <summary>
        /// Creates a not-yet-placed drawing of drawingType for symbolName. Each call asks the guid
        /// service for a new id base. The current magnet type and last-edited style are read once,
        /// up front, and passed into the chosen prototype's constructor.
        /// </summary>
        public IMainThreadDrawing CreatePrototype(String symbolName, DrawingType drawingType)
        {
            var drawingIdBase = _guidService.CreateNewGuidStringWithoutHyphens();
            // The magnet type is the chart-wide default, not a per-type value, so every prototype
            // made in the same state gets the same one.
            var magnetType = _defaultMagnetTypeProvider.MagnetType;
            //VALUE FOR THIS VARIABLES IS COMING FROM OTHER CLASS
            var color = _lastEditedDrawingParametersProvider.GetColor(drawingType);
            // Dash, width and opacity are looked up per drawing type for every call. This happens
            // even for Text, which ignores them. Opacity is passed only to the shape, Fibonacci
            // and pitchfork prototypes, not to the line, ray or channel ones.
            var lineDash = _lastEditedDrawingParametersProvider.GetLineDash(drawingType);
            var lineWidth = _lastEditedDrawingParametersProvider.GetLineWidth(drawingType);
            var opacity = _lastEditedDrawingParametersProvider.GetOpacity(drawingType);
            
            switch (drawingType)
            {
                case DrawingType.ArrowLine:
                    return new MainThreadArrowLinePrototype(symbolName, drawingIdBase, magnetType, color, lineWidth, lineDash);
                case DrawingType.Ray:
                    return new MainThreadRayPrototype(symbolName, drawingIdBase, magnetType, color, lineWidth, lineDash);
                case DrawingType.TrendLine:
                    return new MainThreadTrendLinePrototype(symbolName, drawingIdBase, magnetType, color, lineWidth, lineDash);
                // Text takes no part of the general style read above. Border, text and background
                // colours with their opacities, plus the text size, all come from the
                // text-specific provider.
                case DrawingType.Text:
                    return new MainThreadTextPrototype(symbolName,
                        drawingIdBase,
                        magnetType,
                        _lastEditedTextDrawingParametersProvider.GetBorderColor(),
                        _lastEditedTextDrawingParametersProvider.GetBorderOpacity(),
                        _lastEditedTextDrawingParametersProvider.GetTextColor(),
                        _lastEditedTextDrawingParametersProvider.GetTextOpacity(),
                        _lastEditedTextDrawingParametersProvider.GetBackgroundColor(),
                        _lastEditedTextDrawingParametersProvider.GetBackgroundOpacity(),
                        _lastEditedTextDrawingParametersProvider.GetTextSize());
                case DrawingType.Ellipse:
                    return new MainThreadEllipsePrototype(symbolName, drawingIdBase, magnetType, color, opacity, lineWidth, lineDash);
                case DrawingType.Rectangle:
                    return new MainThreadRectanglePrototype(symbolName, drawingIdBase, magnetType, color, opacity, lineWidth, lineDash);
                case DrawingType.FibonacciRetracement:
                    // CreateLevelPrototypes wraps each stored level. For example, three
                    // last-edited retracement levels become three DrawingLevelPrototype wrappers
                    // in the same order, handed to the prototype as a new array.
                    return new MainThreadFibonacciRetracementPrototype(symbolName, drawingIdBase, magnetType, color, opacity, lineWidth, lineDash, CreateLevelPrototypes(_lastEditedFibonacciLevels.Value.Levels));
                case DrawingType.FibonacciExpansion:
                    return new MainThreadFibonacciExpansionPrototype(symbolName, drawingIdBase, magnetType, color, opacity, lineWidth, lineDash, CreateLevelPrototypes(_lastEditedFibonacciExpansionLevels.Value.Levels));
                case DrawingType.EquidistantPriceChannel:
                    return new MainThreadEquidistantPriceChannelPrototype(symbolName, drawingIdBase, magnetType, color, lineWidth, lineDash);
                case DrawingType.HorizontalLine:
                    return new HorizontalLinePrototype(symbolName, drawingIdBase, magnetType, color, lineWidth, lineDash);
                case DrawingType.VerticalLine:
                    return new VerticalLinePrototype(symbolName, drawingIdBase, magnetType, color, lineWidth, lineDash);
                case DrawingType.Triangle:
                    return new MainThreadTrianglePrototype(symbolName, drawingIdBase, magnetType, color, opacity, lineWidth, lineDash);
                // All three pitchfork kinds use the same prototype class. They differ only in
                // which last-edited level store is copied and in the PitchforkType passed last.
                // Each kind therefore keeps its own levels.
                case DrawingType.PitchforkAndrews:
                    return new MainThreadPitchforkPrototype(symbolName, drawingIdBase, magnetType, color, opacity, lineWidth, lineDash, CreateLevelPrototypes(_lastEditedPitchforkAndrewsLevels.Value.Levels), PitchforkType.Andrews);
                case DrawingType.PitchforkSchiff:
                    return new MainThreadPitchforkPrototype(symbolName, drawingIdBase, magnetType, color, opacity, lineWidth, lineDash, CreateLevelPrototypes(_lastEditedPitchforkSchiffLevels.Value.Levels), PitchforkType.Schiff);
                case DrawingType.PitchforkModifiedSchiff:
                    return new MainThreadPitchforkPrototype(symbolName, drawingIdBase, magnetType, color, opacity, lineWidth, lineDash, CreateLevelPrototypes(_lastEditedPitchforkModifiedSchiffLevels.Value.Levels), PitchforkType.ModifiedSchiff);
                case DrawingType.FibonacciArc:
                    return new MainThreadFibonacciArcPrototype(symbolName, drawingIdBase, magnetType, color, opacity, lineWidth, lineDash, CreateLevelPrototypes(_lastEditedFibonacciArcLevels.Value.Levels));
                case DrawingType.FibonacciTimezones:
                    return new MainThreadFibonacciTimezonesPrototype(symbolName, drawingIdBase, magnetType, color, opacity, lineWidth, lineDash, CreateLevelPrototypes(_lastEditedFibonacciTimezonesLevels.Value.Levels));
                case DrawingType.FibonacciFan:
                    // The fan keeps two separate level lists, price and time, each wrapped
                    // separately. Its arguments run lineWidth, lineDash, opacity, which differs
                    // from the order in the other cases, so edits must keep that order.
                    return new MainThreadFibonacciFanPrototype(symbolName, drawingIdBase, magnetType, color, lineWidth, lineDash, opacity, CreateLevelPrototypes(_lastEditedFibonacciFanLevels.Value.PriceLevels), CreateLevelPrototypes(_lastEditedFibonacciFanLevels.Value.TimeLevels));
            }

            // Reached for any DrawingType without a case above. The caller gets a
            // NotSupportedException whose message names the type.
            throw new NotSupportedException($"Manual drawing for {drawingType} is not implemented yet. Please switch back to standard drawing placement");
        }

        /// <summary>
        /// Wraps each last-edited level in a DrawingLevelPrototype, keeping count and order. An
        /// empty input gives an empty array, and a null input makes Select throw
        /// ArgumentNullException.
        /// </summary>
        private static IDrawingLevel[] CreateLevelPrototypes(IDrawingLevel[] lastEditedLevels)
        {
            // Cast makes the result a true IDrawingLevel[] rather than a DrawingLevelPrototype[]
            // seen through array covariance. A later store of a different IDrawingLevel
            // implementation into it then passes the runtime array type check.
            return lastEditedLevels.Select(l => new DrawingLevelPrototype(l)).Cast<IDrawingLevel>().ToArray();
        }
    }
}
