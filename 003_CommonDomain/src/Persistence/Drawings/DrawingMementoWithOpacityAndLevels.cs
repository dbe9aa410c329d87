/*
 * Abstract drawing state with opacity and an array of level mementos, which starts as the empty
 * array so it is not null after construction.
 */
namespace Common.Domain.Persistence.Drawings
{
    using System;

    using Common.Domain.Drawings.Levels;

    public abstract class DrawingMementoWithOpacityAndLevels : DrawingMementoWithOpacity
    {
        protected DrawingMementoWithOpacityAndLevels()
        {
        }

        public DrawingLevelMemento[] Levels
        {
            get;
            set;
        } = Array.Empty<DrawingLevelMemento>();
    }
}
