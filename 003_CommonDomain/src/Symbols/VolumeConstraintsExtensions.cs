/*
 * Turns volume constraints into plain size constraints, either in lots through the quantity
 * properties or in raw units through Min, Max and Step; the lot size itself is not carried over.
 */
namespace Common.Domain.Symbols
{
    public static class VolumeConstraintsExtensions
    {
        public static ISizeConstraints ToLotsConstraints(this IVolumeConstraints constraints) =>
            new SizeConstraints(constraints.MinQuantity, constraints.MaxQuantity, constraints.StepQuantity);

        public static ISizeConstraints ToUnitsConstraints(this IVolumeConstraints constraints) =>
            new SizeConstraints(constraints.Min, constraints.Max, constraints.Step);
    }
}
