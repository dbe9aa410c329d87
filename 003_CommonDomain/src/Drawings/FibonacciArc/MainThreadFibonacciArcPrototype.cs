/*
 * Prototype form of a Fibonacci arc. It takes its style and levels as constructor arguments
 * instead of a memento, and passes the same 60 to its base that MainThreadFibonacciArc passes.
 */
using Common.Domain.ChartObjects;
using Common.Domain.Drawings;
using Common.Domain.Drawings.FibonacciArc;
using Common.Domain.Drawings.FibonacciArc.Levels;
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Persistence;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.FibonacciArc
{
    public sealed class MainThreadFibonacciArcPrototype : DrawingWithOpacityAndLevelsPrototypeBase, IMainThreadFibonacciArc
    {
        public MainThreadFibonacciArcPrototype(string symbolName, string instanceId, MagnetType magnetType, Color color, int opacity, int lineWidth, int lineDash, IDrawingLevel[] levels)
            : base(symbolName, instanceId, magnetType, color, opacity, lineWidth, lineDash, 60, levels)
        {
            // Both anchors start as plain points that are not tied to any memento.
            this.StartPoint = new Point();
            this.EndPoint = new Point();
        }

        public override DrawingType DrawingType => DrawingType.FibonacciArc;
        public IPoint StartPoint { get; }
        public IPoint EndPoint { get; }

        /// <summary>
        /// Rotation leaves the points as they are.
        /// </summary>
        public void Rotate(RotationDirection rotationDirection)
        { }
    }
}
