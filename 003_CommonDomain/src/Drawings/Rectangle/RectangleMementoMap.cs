/*
 * Declares the persisted fields of RectangleMemento. It covers identity, two corner points split
 * into price and date-time entries, opacity, line style, lock state, colour as a reference and
 * magnet type as an integer enum.
 */
using System;
using System.Linq.Expressions;
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.Rectangle
{
    public class RectangleMementoMap : ClassMap<RectangleMemento>
    {
        public RectangleMementoMap()
        {
            Map("InstanceId", m => m.InstanceId, (m,value) => m.InstanceId = value);
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
            // Setters assign into the existing TopLeftPointMemento and BottomRightPointMemento
            // objects. Loading therefore needs both objects to exist before mapping, or these
            // assignments throw.
            Map("TopLeftPointMementoPrice", m => m.TopLeftPointMemento.Price, (m, value) => m.TopLeftPointMemento.Price = value);
            Map("TopLeftPointMementoDateTime", m => m.TopLeftPointMemento.DateTime, (m, value) => m.TopLeftPointMemento.DateTime = value);
            Map("BottomRightPointMementoPrice", m => m.BottomRightPointMemento.Price, (m, value) => m.BottomRightPointMemento.Price = value);
            Map("BottomRightPointMementoDateTime", m => m.BottomRightPointMemento.DateTime, (m, value) => m.BottomRightPointMemento.DateTime = value);
            Map("OpacityPercent", m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map("IsLocked", m => m.IsLocked, (m, value) => m.IsLocked = value);
            MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
            // The magnet type is stored as an integer, so its enum values must keep their numbers
            // for saved rectangles to load unchanged.
            MapIntEnum("MagnetType", m => m.MagnetType, (m, value) => m.MagnetType = value);
        }
    }
}
