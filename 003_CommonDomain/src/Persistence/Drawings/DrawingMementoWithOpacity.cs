/*
 * Abstract drawing state plus an opacity percentage, which starts at zero since nothing sets it.
 */
namespace Common.Domain.Persistence.Drawings
{
    public abstract class DrawingMementoWithOpacity : DrawingMemento
    {
        protected DrawingMementoWithOpacity()
        {
        }

        public int OpacityPercent
        {
            get;
            set;
        }
    }
}
