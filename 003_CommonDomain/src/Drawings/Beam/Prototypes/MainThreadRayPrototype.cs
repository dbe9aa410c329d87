/*
 * Ray prototype: a beam that reports DrawingType.Ray and, in its constructor, turns on both the
 * angle display and extension to infinity, replacing the base defaults of false.
 */
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.Beam.Prototypes
{
    public class MainThreadRayPrototype : MainThreadBeamPrototypeBase, IMainThreadRay
    {
        public MainThreadRayPrototype(string symbolName, string instanceId, MagnetType magnetType, Color defaultColor, int defaultLineWidth,
            int defaultLineDash) : base(symbolName, instanceId, magnetType, defaultColor, defaultLineWidth, defaultLineDash)
        {
            ShowAngle = true;
            ExtendToInfinity = true;
        }

        public override DrawingType DrawingType => DrawingType.Ray;
    }
}
