/*
 * Describes how an arrow line's saved state is written and read: each Map call pairs a field name
 * with a getter and a setter on ArrowLineMemento. The two points are flattened into separate price
 * and time fields. Color goes through MapAsReference and MagnetType through MapIntEnum.
 */
using Core.Mapper.Configuration;
using Common.Domain.Persistence;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Magnet;

namespace Common.Domain.Drawings.Beam
{
    public class ArrowLineMementoMap : ClassMap<ArrowLineMemento>
    {
        public ArrowLineMementoMap()
        {
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);

            // These setters write into the memento's existing point objects, which BeamMemento
            // creates up front, so they are not null on a new memento.
            Map("PriceStart", m => m.StartPoint.Price, (m, value) => m.StartPoint.Price = value);
            Map("DateTimeStart", m => m.StartPoint.DateTime, (m, value) => m.StartPoint.DateTime = value);

            Map("PriceEnd", m => m.EndPoint.Price, (m, value) => m.EndPoint.Price = value);
            Map("DateTimeEnd", m => m.EndPoint.DateTime, (m, value) => m.EndPoint.DateTime = value);

            Map("ExtendToInfinity", m => m.ExtendToInfinity, (m, value) => m.ExtendToInfinity = value);
            Map("ShowAngle", m => m.ShowAngle, (m, value) => m.ShowAngle = value);

            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map("IsLocked", m => m.IsLocked, (m, value) => m.IsLocked = value);

            MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
            MapIntEnum("MagnetType", m => m.MagnetType, (m, value) => m.MagnetType = value);
        }
    }
}
