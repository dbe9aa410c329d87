
/*
 * Four UI size kinds, from Unit as 0 to FakeStake as 3; here Unit and Lot are separate members.
 */
namespace Common.Domain.Sizes
{
    public enum UISizeKind
    {
        Unit,
        Lot,
        Stake,
        FakeStake
    }
}
