/*
 * Registers how a FibonacciFanMemento is read and written under string keys. Each entry pairs a
 * key with a getter and a setter on the memento. The two anchor points are flattened into separate
 * price and time keys, the colour is registered as a reference, the two level lists as collections
 * and the magnet type as an integer enum.
 */
using Common.Domain.Drawings.Levels;
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.FibonacciFan
{
public class FibonacciFanMementoMap : ClassMap<FibonacciFanMemento>
{
	public FibonacciFanMementoMap()
	{
        Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
        Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
        Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
        Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
        Map("OpacityPercent", m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
        // These setters write into the existing StartPoint and EndPoint objects, so both must be
        // non-null on the memento before these keys are applied.
        Map("PriceStart", m => m.StartPoint.Price, (m, value) => m.StartPoint.Price = value);
        Map("DateTimeStart", m => m.StartPoint.DateTime, (m, value) => m.StartPoint.DateTime = value);
        Map("PriceEnd", m => m.EndPoint.Price, (m, value) => m.EndPoint.Price = value);
        Map("DateTimeEnd", m => m.EndPoint.DateTime, (m, value) => m.EndPoint.DateTime = value);
        Map("IsLocked", m => m.IsLocked, (m, value) => m.IsLocked = value);
        Map("ShowPrices", m => m.ShowPrices, (m, value) => m.ShowPrices = value);
        MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
        MapAsCollection("PriceLevels", m => m.PriceLevels, (m, value) => m.PriceLevels = value);
        MapAsCollection("TimeLevels", m => m.TimeLevels, (m, value) => m.TimeLevels = value);
        MapIntEnum("MagnetType", m => m.MagnetType, (m, value) => m.MagnetType = value);
    }
}
}
