/*
 * Mutable volume limits. Update copies min, max, step and lot size in bulk from another
 * IVolumeConstraints, and the quantity properties of the base class follow the new values.
 */
namespace Common.Domain.Symbols
{
    public class VolumeConstraints : VolumeConstraintsBase
    {
        private decimal _lotSize;
        private decimal _max;
        private decimal _min;
        private decimal _step;

        public VolumeConstraints(decimal min, decimal max, decimal step, decimal lotSize)
        {
            _min = min;
            _max = max;
            _step = step;
            _lotSize = lotSize;
        }

        public override decimal Min => _min;

        public override decimal Step => _step;

        public override decimal Max => _max;

        public override decimal LotSize => _lotSize;
        
        /// <summary>
        /// Every value comes from the argument. A null argument throws NullReferenceException
        /// before any field changes.
        /// </summary>
        public void Update(IVolumeConstraints volumeConstraints)
        {
            _min = volumeConstraints.Min;
            _max = volumeConstraints.Max;
            _step = volumeConstraints.Step;
            _lotSize = volumeConstraints.LotSize;
        }
    }
}
