/*
 * Represents a Fibonacci time-zones drawing that holds style and level settings but no memento. It
 * passes them, together with a fixed 60, to its base and starts with two fresh points.
 */
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.FibonacciTimezones
{
    public sealed class MainThreadFibonacciTimezonesPrototype: DrawingWithOpacityAndLevelsPrototypeBase,
        IMainThreadFibonacciTimezones
    {
        public MainThreadFibonacciTimezonesPrototype(string symbolName, string instanceId, MagnetType magnetType,
            Color color, int opacity, int lineWidth, int lineDash, IDrawingLevel[] levels)
            : base(symbolName, instanceId, magnetType, color, opacity, lineWidth, lineDash, 60, levels)
        {
            // The point properties are get-only, so these Point objects are never replaced, only
            // changed in place.
            StartPoint = new Point();
            EndPoint = new Point();
        }

        public override DrawingType DrawingType => DrawingType.FibonacciTimezones;

        public IPoint StartPoint { get; }

        public IPoint EndPoint { get; }

        /// <summary>
        /// Rotation leaves both points unchanged.
        /// </summary>
        public void Rotate(RotationDirection rotationDirection)
        {
        }
    }
}
