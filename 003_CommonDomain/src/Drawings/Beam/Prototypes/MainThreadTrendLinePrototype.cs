/*
 * Trend line prototype: a beam that reports DrawingType.TrendLine and keeps the base defaults, so
 * it neither extends to infinity nor shows its angle until those options are set.
 */
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.Beam.Prototypes
{
    public class MainThreadTrendLinePrototype : MainThreadBeamPrototypeBase, IMainThreadTrendLine
    {
        public MainThreadTrendLinePrototype(string symbolName, string instanceId, MagnetType magnetType, Color defaultColor, int defaultLineWidth,
            int defaultLineDash) : base(symbolName, instanceId, magnetType, defaultColor, defaultLineWidth, defaultLineDash)
        {
        }

        public override DrawingType DrawingType => DrawingType.TrendLine;
    }
}
