/*
 * Persistable root state mapping each drawing type to its saved parameters; the dictionary starts
 * empty, not null.
 */
using System.Collections.Generic;
using Common.Domain.Persistence;

namespace Common.Domain.Drawings
{
    public class DrawingParametersCollectionMemento : IRootMemento
    {
        //PUBLIC MEMBERS
        public Dictionary<DrawingType, DrawingParametersMemento> Parameters { get; set; } = new Dictionary<DrawingType, DrawingParametersMemento>();
    }
}
