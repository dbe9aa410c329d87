/*
 * Triangle drawing built from explicit style settings rather than a memento. It holds three fresh
 * Point instances that are not tied to any memento, and passes color, opacity, line width, dash
 * and magnet type to its base.
 */
using Common.Domain.Drawings.Magnet;

using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.Triangle
{
    public sealed class MainThreadTrianglePrototype : DrawingWithOpacityPrototypeBase, IMainThreadTriangle
    {
        public MainThreadTrianglePrototype(string symbolName, string instanceId, MagnetType magnetType, Color color, int opacity, int lineWidth, int lineDash) :
                base(symbolName, instanceId, magnetType, color, opacity, lineWidth, lineDash, 100)
        {
            PointA = new Point();
            PointB = new Point();
            PointC = new Point();
        }

        public override DrawingType DrawingType => DrawingType.Triangle;

        public IPoint PointA { get; }
        public IPoint PointB { get; }
        public IPoint PointC { get; }
    }
}
