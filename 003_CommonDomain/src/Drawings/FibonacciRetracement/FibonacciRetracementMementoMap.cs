/*
 * Declares how a Fibonacci retracement memento is read and written by name. Each entry pairs a key
 * with a getter and a setter on the memento, and the two anchor points are flattened into four
 * keys: price and date for the start and for the end.
 */
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Core.Mapper.Configuration;


namespace Common.Domain.Drawings.FibonacciRetracement
{
    public class FibonacciRetracementMementoMap : ClassMap<FibonacciRetracementMemento>
    {
        public FibonacciRetracementMementoMap()
        {
            Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map("ShowPrices", m => m.ShowPrices, (m, value) => m.ShowPrices = value);
            // This setter writes into the existing StartPoint object instead of replacing it.
            // StartPoint, and EndPoint below, must therefore be non-null before values are
            // assigned, or the setter throws.
            Map("PriceStart", m => m.StartPoint.Price, (m, value) => m.StartPoint.Price = value);
            Map("DateTimeStart", m => m.StartPoint.DateTime, (m, value) => m.StartPoint.DateTime = value);
            Map("PriceEnd", m => m.EndPoint.Price, (m, value) => m.EndPoint.Price = value);
            Map("DateTimeEnd", m => m.EndPoint.DateTime, (m, value) => m.EndPoint.DateTime = value);
            Map("IsLocked", m => m.IsLocked, (m, value) => m.IsLocked = value);
            MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
            MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
            MapIntEnum("MagnetType", m => m.MagnetType, (m, value) => m.MagnetType = value);
            Map("OpacityPercent", m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
        }
    }
}
