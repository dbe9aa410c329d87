/*
 * Triangle memento and the map that turns it into flat named fields. The initializers give each
 * vertex a PointMemento up front, so the map's setters such as m.PointAMemento.Price = value have
 * an object to write into. Each vertex key joins two nameof results, for example "PointAMemento" +
 * "Price" gives "PointAMementoPrice". Renaming a property therefore changes its stored key.
 */
using Common.Domain.Persistence.Drawings;

using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.Triangle
{
	public class TriangleMemento : DrawingMementoWithOpacity
	{
		public PointMemento PointAMemento { get; set; } = new PointMemento();
		public PointMemento PointBMemento { get; set; } = new PointMemento();
		public PointMemento PointCMemento { get; set; } = new PointMemento();
	}

	public class TriangleMementoMap : ClassMap<TriangleMemento>
	{
		public TriangleMementoMap()
		{
			Map(nameof(TriangleMemento.InstanceId), m => m.InstanceId, (m, value) => m.InstanceId = value);
			Map(nameof(TriangleMemento.SymbolName), m => m.SymbolName, (m, value) => m.SymbolName = value);
			Map(nameof(TriangleMemento.PointAMemento) + nameof(PointMemento.Price), m => m.PointAMemento.Price, (m, value) => m.PointAMemento.Price = value);
			Map(nameof(TriangleMemento.PointAMemento) + nameof(PointMemento.DateTime), m => m.PointAMemento.DateTime, (m, value) => m.PointAMemento.DateTime = value);

			Map(nameof(TriangleMemento.PointBMemento) + nameof(PointMemento.Price), m => m.PointBMemento.Price, (m, value) => m.PointBMemento.Price = value);
			Map(nameof(TriangleMemento.PointBMemento) + nameof(PointMemento.DateTime), m => m.PointBMemento.DateTime, (m, value) => m.PointBMemento.DateTime = value);

			Map(nameof(TriangleMemento.PointCMemento) + nameof(PointMemento.Price), m => m.PointCMemento.Price, (m, value) => m.PointCMemento.Price = value);
			Map(nameof(TriangleMemento.PointCMemento) + nameof(PointMemento.DateTime), m => m.PointCMemento.DateTime, (m, value) => m.PointCMemento.DateTime = value);

			Map(nameof(TriangleMemento.OpacityPercent), m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
			Map(nameof(TriangleMemento.LineDash), m => m.LineDash, (m, value) => m.LineDash = value);
			Map(nameof(TriangleMemento.LineWidth), m => m.LineWidth, (m, value) => m.LineWidth = value);
			Map(nameof(TriangleMemento.IsLocked), m => m.IsLocked, (m, value) => m.IsLocked = value);
			// Color goes through MapAsReference and MagnetType through MapIntEnum, while every
			// other entry uses plain Map.
			MapAsReference(nameof(TriangleMemento.Color), m => m.Color, (m, value) => m.Color = value);
			MapIntEnum(nameof(TriangleMemento.MagnetType), m => m.MagnetType, (m, value) => m.MagnetType = value);
		}
	}
}
