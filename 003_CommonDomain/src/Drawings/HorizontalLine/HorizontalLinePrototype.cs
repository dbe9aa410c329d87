/*
 * Represents a horizontal line drawing that carries style settings and a nullable price, and
 * raises PriceChanged when that price changes.
 */
using System;
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.System;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Drawings.HorizontalLine
{
    public sealed class HorizontalLinePrototype: MainThreadDrawingPrototypeBase, IHorizontalLine
    {
        public HorizontalLinePrototype(string symbolName, string instanceId, MagnetType magnetType,
            Color defaultColor, int defaultLineWidth, int defaultLineDash)
            : base(symbolName, instanceId, magnetType, defaultColor, defaultLineWidth, defaultLineDash)

        {
        }
        

        public override DrawingType DrawingType => DrawingType.HorizontalLine;

        public event Action PriceChanged;

        private double? _price;

        public double? Price
        {
            get => _price;
            set
            {
                // Uses lifted nullable comparison: two nulls count as equal, and null against a
                // number counts as different. Only a real change, such as null to 1.5, raises
                // PriceChanged.
                if (_price == value)
                {
                    return;
                }

                _price = value;
                PriceChanged?.Raise();
            }
        }
    }
}
