/*
 * Registers the read and write keys for an equidistant price channel memento. Two anchor points
 * are flattened into PriceStart, DateTimeStart, PriceEnd and DateTimeEnd, and the remaining
 * settings use nameof keys. No opacity key is registered, unlike the ellipse map.
 */
using Core.Mapper.Configuration;
using Common.Domain.Persistence;
using Common.Domain.Drawings.Magnet;

namespace Common.Domain.Drawings.EquidistantChannel
{
    public class EquidistantPriceChannelMementoMap : ClassMap<EquidistantPriceChannelMemento>
    {
        public EquidistantPriceChannelMementoMap()
        {
            Map(nameof(EquidistantPriceChannelMemento.InstanceId), m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map(nameof(EquidistantPriceChannelMemento.SymbolName), m => m.SymbolName, (m, value) => m.SymbolName = value);
            // These setters write into StartPoint and EndPoint on the existing memento, so both
            // point objects must already exist when values are applied. The keys put the role last
            // (PriceStart), which is the reverse of the ellipse map's point-name-first style.
            Map("PriceStart", m => m.StartPoint.Price, (m, value) => m.StartPoint.Price = value);
            Map("DateTimeStart", m => m.StartPoint.DateTime, (m, value) => m.StartPoint.DateTime = value);
            Map("PriceEnd", m => m.EndPoint.Price, (m, value) => m.EndPoint.Price = value);
            Map("DateTimeEnd", m => m.EndPoint.DateTime, (m, value) => m.EndPoint.DateTime = value);
            // Distance is keyed by a literal rather than nameof, so renaming the property leaves
            // the stored key unchanged.
            Map("Distance", m => m.Distance, (m, value) => m.Distance = value);
            Map(nameof(EquidistantPriceChannelMemento.ExtendToInfinity), m => m.ExtendToInfinity, (m, value) => m.ExtendToInfinity = value);
            Map(nameof(EquidistantPriceChannelMemento.ShowAngle), m => m.ShowAngle, (m, value) => m.ShowAngle = value);
            Map(nameof(EquidistantPriceChannelMemento.LineDash), m => m.LineDash, (m, value) => m.LineDash = value);
            Map(nameof(EquidistantPriceChannelMemento.LineWidth), m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map(nameof(EquidistantPriceChannelMemento.IsLocked), m => m.IsLocked, (m, value) => m.IsLocked = value);
            // As in the ellipse map, colour is mapped as a reference and magnet type as an integer
            // enum.
            MapAsReference(nameof(EquidistantPriceChannelMemento.Color), m => m.Color, (m, value) => m.Color = value);
            MapIntEnum(nameof(EquidistantPriceChannelMemento.MagnetType), m => m.MagnetType, (m, value) => m.MagnetType = value);
        }
    }
}
