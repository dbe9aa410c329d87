
/*
 * Four margin question answers, Value1 through Value4, numbered implicitly 0 to 3.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum MarginQuestion
    {
        Value1,
        Value2,
        Value3,
        Value4
    }
}
