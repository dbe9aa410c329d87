/*
 * Declares how PitchforkMemento is saved and loaded, and each entry pairs a stored name with a
 * getter and a setter. The three anchors are flattened into six scalar entries. Color is mapped as
 * a reference, Levels as a collection, and both enums as integers.
 */
using System;
using System.Linq.Expressions;
using Common.Domain.Drawings.Pitchfork;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.Pitchfork
{
    public class PitchforkMementoMap : ClassMap<PitchforkMemento>
    {
        public PitchforkMementoMap()
           
        {
            Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            // These setters write into the existing PointA, PointB and PointC objects. They rely
            // on PitchforkMemento creating those objects at construction, and a null point would
            // throw here.
            Map("PricePointA", m => m.PointA.Price, (m, value) => m.PointA.Price = value);
            Map("DateTimePointA", m => m.PointA.DateTime, (m, value) => m.PointA.DateTime = value);
            Map("PricePointB", m => m.PointB.Price, (m, value) => m.PointB.Price = value);
            Map("DateTimePointB", m => m.PointB.DateTime, (m, value) => m.PointB.DateTime = value);
            Map("PricePointC", m => m.PointC.Price, (m, value) => m.PointC.Price = value);
            Map("DateTimePointC", m => m.PointC.DateTime, (m, value) => m.PointC.DateTime = value);
            Map("IsLocked", m => m.IsLocked, (m, value) => m.IsLocked = value);
            MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
            MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
            // The value is stored as the enum's integer, so renumbering PitchforkType members
            // would change what previously saved data loads as.
            MapIntEnum("PitchforkType", x => x.PitchforkType, (t, value) => t.PitchforkType = value);
            MapIntEnum("MagnetType", m => m.MagnetType, (m, value) => m.MagnetType = value);
            Map("OpacityPercent", m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
        }
    }
}
