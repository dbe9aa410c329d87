/*
 * Horizontal line drawing state: the base fields plus an optional price.
 */
namespace Common.Domain.Persistence.Drawings
{
    public class HorizontalLineMemento : DrawingMemento
    {
        public double? Price
        {
            get;
            set;
        }
    }
}
