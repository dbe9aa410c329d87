/*
 * Defines the saved state of a Fibonacci arc and the map that persists it. The memento adds two
 * anchor points to the shared opacity-and-levels drawing state. The map pairs each stored key with
 * a getter and a setter, and flattens each point into separate price and date keys. Loading and
 * saving both go through these lambdas, so they depend on the points existing before any setter
 * runs.
 */
using System;
using Common.Domain.ChartObjects;
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Core.GuiSettings;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.FibonacciArc
{
    public class FibonacciArcMemento : DrawingMementoWithOpacityAndLevels
    {
        public FibonacciArcMemento()
        {
            // The points are created here because the map's setters write into members such as
            // StartPoint.Price rather than assigning new points, so a null point would fail on
            // load.
            StartPoint = new PointMemento();
            EndPoint = new PointMemento();
        }

        public PointMemento StartPoint { get; set; }
        public PointMemento EndPoint { get; set; }
    }

    public class FibonacciArcMementoMap : ClassMap<FibonacciArcMemento>
    {
        public FibonacciArcMementoMap()
        {
            this.Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
            this.Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
            this.Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            this.Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            this.Map("OpacityPercent", m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
            this.Map("PriceStart", m => m.StartPoint.Price, (m, value) => m.StartPoint.Price = value);
            this.Map("DateTimeStart", m => m.StartPoint.DateTime, (m, value) => m.StartPoint.DateTime = value);
            this.Map("PriceEnd", m => m.EndPoint.Price, (m, value) => m.EndPoint.Price = value);
            this.Map("DateTimeEnd", m => m.EndPoint.DateTime, (m, value) => m.EndPoint.DateTime = value);
            this.Map("IsLocked", m => m.IsLocked, (m, value) => m.IsLocked = value);
            this.MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
            this.MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
            this.MapIntEnum("MagnetType", m => m.MagnetType, (m, value) => m.MagnetType=value);
        }
    }
}
