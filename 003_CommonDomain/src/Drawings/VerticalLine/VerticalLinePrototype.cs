/*
 * Vertical line built from default style settings instead of a memento. It takes no opacity value,
 * and its nullable DateTime lives in an auto-property on the prototype itself.
 */
using Common.Domain.Drawings.Magnet;

using Core.Framework.Extension.System;
using System;

namespace Common.Domain.Drawings.VerticalLine
{
    public sealed class VerticalLinePrototype : MainThreadDrawingPrototypeBase, IVerticalLine
    {
        public VerticalLinePrototype(string symbolName, string instanceId, MagnetType magnetType, Color defaultColor, int defaultLineWidth, int defaultLineDash) :
                base(symbolName, instanceId, magnetType, defaultColor, defaultLineWidth, defaultLineDash)
        {
        }

        public override DrawingType DrawingType => DrawingType.VerticalLine;
        public DateTime? DateTime { get; set; }
    }
}
