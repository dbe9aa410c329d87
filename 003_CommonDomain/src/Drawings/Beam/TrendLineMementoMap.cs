/*
 * Describes how a trend line's saved state is written and read: each Map call pairs a field name
 * with a getter and a setter on TrendLineMemento. Points are flattened into separate price and
 * time fields, Color is mapped as a reference and MagnetType as an int enum.
 */
using Core.Mapper.Configuration;
using Common.Domain.Persistence;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Magnet;

namespace Common.Domain.Drawings.Beam
{
    public class TrendLineMementoMap : ClassMap<TrendLineMemento>
    {
        public TrendLineMementoMap()
        {
            // Of the three beam maps shown, only this one also maps InstanceId.
            Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);

            // These setters write into the StartPoint and EndPoint objects that BeamMemento
            // creates, so they need no null check.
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
