/*
 * Defines the saved state of a Fibonacci time-zones drawing and the class map that binds each of
 * its values to a named field for storage. The memento adds start and end points to the inherited
 * opacity and level data. The map flattens those points into four scalar entries, stores the color
 * as a reference and the levels as a collection, and writes the magnet type as an integer enum.
 */
using System;
using Common.Domain.Drawings.Levels;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.FibonacciTimezones
{
    public class FibonacciTimezonesMemento : DrawingMementoWithOpacityAndLevels
    {
        /// <summary>
        /// Both points are created up front so the map's setters, such as the one for PriceStart,
        /// can write into them without first creating the point.
        /// </summary>
        public PointMemento StartPoint { get; set; } = new PointMemento();

        public PointMemento EndPoint { get; set; } = new PointMemento();
    }

    #region Mappers

    public class FibonacciTimezonesMementoMap : ClassMap<FibonacciTimezonesMemento>
    {
        public FibonacciTimezonesMementoMap()
        {
            Map(nameof(FibonacciTimezonesMemento.InstanceId), m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map(nameof(FibonacciTimezonesMemento.SymbolName), m => m.SymbolName, (m, value) => m.SymbolName = value);
            Map(nameof(FibonacciTimezonesMemento.LineDash), m => m.LineDash, (m, value) => m.LineDash = value);
            Map(nameof(FibonacciTimezonesMemento.LineWidth), m => m.LineWidth, (m, value) => m.LineWidth = value);
            // Point fields are stored under their own names rather than the property names:
            // PriceStart, DateTimeStart, PriceEnd and DateTimeEnd. Changing these strings changes
            // the stored field names.
            Map("PriceStart", m => m.StartPoint.Price, (m, value) => m.StartPoint.Price = value);
            Map("DateTimeStart", m => m.StartPoint.DateTime, (m, value) => m.StartPoint.DateTime = value);
            Map("PriceEnd", m => m.EndPoint.Price, (m, value) => m.EndPoint.Price = value);
            Map("DateTimeEnd", m => m.EndPoint.DateTime, (m, value) => m.EndPoint.DateTime = value);
            Map(nameof(FibonacciTimezonesMemento.IsLocked), m => m.IsLocked, (m, value) => m.IsLocked = value);
            MapAsReference(nameof(FibonacciTimezonesMemento.Color), m => m.Color, (m, value) => m.Color = value);
            MapAsCollection(nameof(FibonacciTimezonesMemento.Levels), m => m.Levels, (m, value) => m.Levels = value);
            MapIntEnum(nameof(FibonacciTimezonesMemento.MagnetType), m => m.MagnetType, (m, value) => m.MagnetType = value);
            Map(nameof(FibonacciTimezonesMemento.OpacityPercent), m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
        }
    }

    #endregion
}
