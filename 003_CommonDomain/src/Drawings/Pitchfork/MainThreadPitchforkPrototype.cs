/*
 * Builds a pitchfork from style settings rather than from a memento. It carries the symbol,
 * colour, opacity, line style, magnet type, levels and pitchfork type, with three new Point
 * anchors.
 */
using Common.Domain;
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Extensions;
using Core.Framework.Extension.System;
using IPoint = Common.Domain.Drawings.IPoint;

namespace Common.Domain.Drawings.Pitchfork
{
    public sealed class MainThreadPitchforkPrototype : DrawingWithOpacityAndLevelsPrototypeBase, IMainThreadPitchfork
    {
        /// <summary>
        /// Passes the base the same constant 60 that MainThreadPitchfork passes.
        /// </summary>
        public MainThreadPitchforkPrototype(string symbolName, string instanceId, MagnetType magnetType, Color color, int opacity,
                                 int lineWidth, int lineDash, IDrawingLevel[] levels, PitchforkType pitchforkType) :
            base(symbolName, instanceId, magnetType, color, opacity, lineWidth, lineDash, 60, levels)
        {
            // Anchors start as new default points. The pitchfork type is fixed at construction,
            // and DrawingType is derived from it on each access.
            PointA = new Point();
            PointB = new Point();
            PointC = new Point();

            PitchforkType = pitchforkType;
        }

        public override DrawingType DrawingType => PitchforkType.ToDrawingType();
        public PitchforkType PitchforkType { get; }
        public IPoint PointA { get; }
        public IPoint PointB { get; }
        public IPoint PointC { get; }
    }
}
