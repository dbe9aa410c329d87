/*
 * Builds a rectangle prototype from symbol styling values rather than from a memento. Both corners
 * start as new default points.
 */
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.Rectangle
{
    public sealed class MainThreadRectanglePrototype : DrawingWithOpacityPrototypeBase, IMainThreadRectangle
    {
        public override DrawingType DrawingType => DrawingType.Rectangle;

        public IPoint TopLeftPoint { get; }
        public IPoint BottomRightPoint { get; }

        /// <summary>
        /// The trailing 100 is the same fixed value that MainThreadRectangle passes to its own base
        /// constructor.
        /// </summary>
        public MainThreadRectanglePrototype(string symbolName, string instanceId, MagnetType magnetType,
            Color color, int opacity, int lineWidth, int lineDash)
            : base(symbolName, instanceId, magnetType, color, opacity, lineWidth, lineDash, 100)
        {
            TopLeftPoint = new Point();
            BottomRightPoint = new Point();
        }
    }
}
