/*
 * Arrow-line prototype built from a symbol, instance id, magnet type and default style values
 * instead of a memento, all passed to MainThreadBeamPrototypeBase. It exposes
 * IMainThreadArrowLine, as MainThreadArrowLine does.
 */
using Core.Framework.Extension.System;
using Common.Domain.Drawings.Magnet;

namespace Common.Domain.Drawings.Beam.Prototypes
{
    public class MainThreadArrowLinePrototype : MainThreadBeamPrototypeBase, IMainThreadArrowLine
    {
        public MainThreadArrowLinePrototype(string symbolName, string instanceId, MagnetType magnetType, Color defaultColor, int defaultLineWidth, int defaultLineDash)
            : base(symbolName, instanceId, magnetType, defaultColor, defaultLineWidth, defaultLineDash)
        {
        }

        public override DrawingType DrawingType => DrawingType.ArrowLine;
    }
}
