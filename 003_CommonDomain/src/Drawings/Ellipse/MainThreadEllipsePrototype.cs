/*
 * Builds an ellipse from explicit symbol, id, magnet, colour, opacity and line settings instead of
 * from a memento. It implements the same IMainThreadEllipse interface as MainThreadEllipse, so
 * callers can treat either one the same way. It passes the base the same constant 60 that
 * MainThreadEllipse uses.
 */
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Persistence;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.Ellipse
{
    public sealed class MainThreadEllipsePrototype : DrawingWithOpacityPrototypeBase, IMainThreadEllipse
    {
        public MainThreadEllipsePrototype(
            string symbolName,
            string instanceId,
            Common.Domain.Drawings.Magnet.MagnetType magnetType,
            Color color,
            int opacity,
            int lineWidth,
            int lineDash)
        : base(
            symbolName,
            instanceId,
            magnetType,
            color,
            opacity,
            lineWidth,
            lineDash,
            60)
        {
            // The corners are plain Point objects that are not tied to any memento, so moving them
            // changes nothing that the mappers see.
            TopLeftPoint = new Point();
            BottomRightPoint = new Point();
        }

        public override DrawingType DrawingType => DrawingType.Ellipse;
        public IPoint TopLeftPoint { get; }
        public IPoint BottomRightPoint { get; }
    }
}
