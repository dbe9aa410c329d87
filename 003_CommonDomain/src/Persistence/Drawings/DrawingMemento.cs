/*
 * Abstract base state shared by drawing mementos: identity, symbol, line style, color, lock flag
 * and magnet mode, with defaults set by the constructor.
 */
namespace Common.Domain.Persistence.Drawings
{
    using System;

    using Common.Domain;
    using Common.Domain.Drawings.Levels;
    using Common.Domain.Drawings.Magnet;
    using Common.Domain.Persistence;

    public abstract class DrawingMemento
    {
        protected DrawingMemento()
        {
            this.LineWidth = 1;
            this.Color = new ColorMemento();
            // Each new memento gets a fresh id as 32 hex digits without hyphens ("N" format), so
            // instances stay distinct until a loaded value overwrites it.
            this.InstanceId = Guid.NewGuid().ToString("N");
        }

        public string InstanceId
        {
            get;
            set;
        }

        public string SymbolName
        {
            get;
            set;
        }

        public int LineDash
        {
            get;
            set;
        }

        public int LineWidth
        {
            get;
            set;
        }

        public ColorMemento Color
        {
            get;
            set;
        }

        public bool IsLocked
        {
            get;
            set;
        }

        public MagnetType MagnetType
        {
            get;
            set;
        }
    }
}
