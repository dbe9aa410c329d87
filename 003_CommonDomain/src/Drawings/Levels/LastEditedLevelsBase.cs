using System;
using System.Linq;
using Common.Domain.Extensions;
 
namespace Common.Domain.Drawings.Levels
{
    /// <summary>
    /// Base class object responsible for levels that was last edited.
    /// </summary>
    public abstract class LastEditedLevelsBase<T> : ILastEditedLevels
        where T : ILevelCollectionMemento
    {
        #region Members
        private readonly Lazy<T> _memento;
        private IDrawingLevel[] _levels;

        protected LastEditedLevelsBase(Lazy<T> memento)
        {
            _memento = memento;
        }

        /// <summary>
        /// Levels that was last edited.
        /// </summary>
        public IDrawingLevel[] Levels
        {
            // Until levels are set, each read builds a new array of live levels over the stored
            // snapshots, so edits to them are written to the snapshots.
            get { return _levels ?? _memento.Value.Levels.Select(levelMemento => (IDrawingLevel) new DrawingLevel(levelMemento)).ToArray(); }
            private set { _levels = value; }
        }

        /// <summary>
        /// Sets given levels to LastEditedLevels object.
        /// </summary>
        /// <param name="levels">Levels to set.</param>
        public void SetLevels(IDrawingLevel[] levels)
        {
            // Later reads return this array itself instead of building one from the snapshots.
            Levels = levels;

            // Copies by position into the existing snapshots; the snapshot list must hold at least
            // as many entries as the given levels, and any extra entries keep their old values.
            for (int i = 0; i < levels.Length; i++)
            {
                var memento = _memento.Value.Levels[i];
                var level = levels[i];

                memento.IsDisplayed = level.IsDisplayed;
                memento.Percentage = level.Percentage;
                memento.LineDash = level.LineDash;
                memento.LineWidth = level.LineWidth;
                // Stores a new colour snapshot for each level instead of sharing the level's
                // colour.
                memento.Color = level.Color.ToColorMemento();
            }
        }
        #endregion
    }
}
