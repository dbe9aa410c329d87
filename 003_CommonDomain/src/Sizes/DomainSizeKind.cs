
/*
 * Two domain size kinds: LotOrUnit is 0 and Stake is 1.
 */
namespace Common.Domain.Sizes
{
    public enum DomainSizeKind
    {
        LotOrUnit,
        Stake
    }
}
