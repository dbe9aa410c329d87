/*
 * Registers named fields for persisting the expansion memento, pairing each key with a getter and
 * a setter; the three anchor points are flattened into separate price and date-time keys per
 * point.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.FibonacciExpansion
{
	public class FibonacciExpansionMementoMap : ClassMap<FibonacciExpansionMemento>
	{
		public FibonacciExpansionMementoMap()
		{
			Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
			Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
			Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
			Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
			Map("ShowPrices", m => m.ShowPrices, (m, value) => m.ShowPrices = value);

			// These setters write into the existing point objects, so they depend on the memento
			// creating APoint, BPoint and CPoint up front rather than leaving them null.
			Map("PriceA", m => m.APoint.Price, (m, value) => m.APoint.Price = value);
			Map("DateTimeA", m => m.APoint.DateTime, (m, value) => m.APoint.DateTime = value);

			Map("PriceB", m => m.BPoint.Price, (m, value) => m.BPoint.Price = value);
			Map("DateTimeB", m => m.BPoint.DateTime, (m, value) => m.BPoint.DateTime = value);

			Map("PriceC", m => m.CPoint.Price, (m, value) => m.CPoint.Price = value);
			Map("DateTimeC", m => m.CPoint.DateTime, (m, value) => m.CPoint.DateTime = value);

			Map("IsLocked", m => m.IsLocked, (m, value) => m.IsLocked = value);
			// Color, Levels and MagnetType go through their own mapping calls instead of plain
			// Map.
			MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
			MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
			MapIntEnum("MagnetType", m => m.MagnetType, (m, value) => m.MagnetType = value);
			Map("OpacityPercent", m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
		}
	}
}
