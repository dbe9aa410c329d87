/*
 * Builds an equidistant price channel from default colour, line and magnet settings without a
 * memento. It uses the base class that has no opacity, so it has no opacity setting. Its points
 * are plain Point objects and its settings are auto-properties that raise no notifications.
 */
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.EquidistantChannel
{
    public sealed class MainThreadEquidistantPriceChannelPrototype : MainThreadDrawingPrototypeBase, IMainThreadEquidistantPriceChannel
    {
        public MainThreadEquidistantPriceChannelPrototype(
            string symbolName,
            string instanceId,
            Common.Domain.Drawings.Magnet.MagnetType magnetType,
            Color defaultColor,
            int defaultLineWidth,
            int defaultLineDash)
            : base(
                symbolName,
                instanceId,
                magnetType,
                defaultColor,
                defaultLineWidth,
                defaultLineDash)
        {
            StartPoint = new Point();
            EndPoint = new Point();
            // The prototype starts with a zero channel distance.
            Distance = 0;
        }

        public override DrawingType DrawingType => DrawingType.EquidistantPriceChannel;

        public IPoint StartPoint { get; }
        public IPoint EndPoint { get; }
        public double Distance { get; set; }

        public bool ExtendToInfinity { get; set; }

        public bool ShowAngle { get; set; }

        /// <summary>
        /// Rotation leaves both points untouched and raises nothing, unlike the memento-backed
        /// channel.
        /// </summary>
        public void Rotate(RotationDirection rotationDirection)
        {
        }
    }
}
