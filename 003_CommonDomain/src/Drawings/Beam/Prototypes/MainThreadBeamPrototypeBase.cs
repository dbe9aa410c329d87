/*
 * Base for main-thread beam drawing prototypes. It passes the symbol, id, magnet and style
 * defaults to the drawing prototype base and creates fresh start and end points for each instance.
 * The extend-to-infinity and show-angle flags are settable options that start false, and
 * subclasses may turn them on.
 */
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.Beam.Prototypes
{
    public abstract class MainThreadBeamPrototypeBase : MainThreadDrawingPrototypeBase, IMainThreadBeam, IDrawingWithExtendToInfinityOption, IDrawingWithShowAngleOption
    {
        protected MainThreadBeamPrototypeBase(string symbolName, string instanceId, MagnetType magnetType, Color defaultColor,
            int defaultLineWidth, int defaultLineDash) : base(symbolName, instanceId, magnetType, defaultColor, defaultLineWidth, defaultLineDash)
        {
            StartPoint = new Point();
            EndPoint = new Point();
        }

        public IPoint StartPoint { get; }

        public IPoint EndPoint { get; }

        public bool ExtendToInfinity { get; set; }

        public bool ShowAngle { get; set; }

        public void Rotate(RotationDirection rotationDirection)
        {
        }
    }
}
