/*
 * Derives lot quantities from the unit limits that subclasses supply, and checks whether a volume
 * fits those limits.
 */
namespace Common.Domain.Symbols
{
    public abstract class VolumeConstraintsBase : IVolumeConstraints
    {
        /// <summary>
        /// Example: Min 1000 with LotSize 100000 gives 0.01. A LotSize of zero or less yields 0
        /// instead of a division.
        /// </summary>
        public decimal MinQuantity =>
            LotSize > 0m
                ? Min / LotSize
                : 0m;

        public decimal MaxQuantity =>
            LotSize > 0m
                ? Max / LotSize
                : 0m;

        public decimal StepQuantity =>
            LotSize > 0m
                ? Step / LotSize
                : 0m;

        public bool IsVolumeValid(decimal volume)
        {
            // A remainder of zero means the volume is an exact multiple of Step. A Step of zero
            // throws DivideByZeroException.
            return volume >= Min && volume <= Max && volume % Step <= 0;
        }
        public abstract decimal Min { get; }

        public abstract decimal Max { get; }

        public abstract decimal Step { get; }

        public abstract decimal LotSize { get; }
    }
}
