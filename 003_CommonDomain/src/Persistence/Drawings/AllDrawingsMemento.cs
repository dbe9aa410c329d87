/*
 * Root storable container for saved drawing mementos; the list starts empty rather than null.
 */
namespace Common.Domain.Persistence.Drawings
{
    using System.Collections.Generic;

    public class AllDrawingsMemento : IRootMemento, IStorableMemento
    {
        public List<DrawingMemento> Drawings
        {
            get;
            set;
        } = new List<DrawingMemento>();
    }
}
