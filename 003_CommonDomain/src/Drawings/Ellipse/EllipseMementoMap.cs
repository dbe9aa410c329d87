/*
 * Registers how each EllipseMemento value is read and written under a named key. The two nested
 * corner points are flattened into four keys that combine the point name with Price or DateTime.
 * Colour goes through MapAsReference and magnet type through MapIntEnum, while every other value
 * uses plain Map.
 */
using Core.Mapper.Configuration;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Drawings.Magnet;

namespace Common.Domain.Drawings.Ellipse
{
    public class EllipseMementoMap : ClassMap<EllipseMemento>
    {
        public EllipseMementoMap()
        {
            // Keys built with nameof follow any property rename, so renaming a property also
            // changes the key its value is written under.
            Map(nameof(EllipseMemento.InstanceId), m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map(nameof(EllipseMemento.SymbolName), m => m.SymbolName, (m, value) => m.SymbolName = value);
            // The four corner keys are string literals, so they stay fixed when the properties are
            // renamed. Their setters write into the existing TopLeftPointMemento and
            // BottomRightPointMemento objects, which the memento creates up front.
            Map("TopLeftPointMementoPrice", m => m.TopLeftPointMemento.Price, (m, value) => m.TopLeftPointMemento.Price = value);
            Map("TopLeftPointMementoDateTime", m => m.TopLeftPointMemento.DateTime, (m, value) => m.TopLeftPointMemento.DateTime = value);
            Map("BottomRightPointMementoPrice", m => m.BottomRightPointMemento.Price, (m, value) => m.BottomRightPointMemento.Price = value);
            Map("BottomRightPointMementoDateTime", m => m.BottomRightPointMemento.DateTime, (m, value) => m.BottomRightPointMemento.DateTime = value);
            Map(nameof(EllipseMemento.OpacityPercent), m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
            Map(nameof(EllipseMemento.LineDash), m => m.LineDash, (m, value) => m.LineDash = value);
            Map(nameof(EllipseMemento.LineWidth), m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map(nameof(EllipseMemento.IsLocked), m => m.IsLocked, (m, value) => m.IsLocked = value);
            // Colour is the only value mapped as a reference rather than as a plain value.
            MapAsReference(nameof(EllipseMemento.Color), m => m.Color, (m, value) => m.Color = value);
            // Magnet type goes through the integer enum mapping rather than plain Map.
            MapIntEnum(nameof(EllipseMemento.MagnetType), m => m.MagnetType, (m, value) => m.MagnetType = value);
        }
    }
}
