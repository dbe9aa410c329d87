/*
 * Answers to the crypto unit question, four options valued 0 to 3.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum CryptoUnitQuestion
    {
        Value1 = 0,
        Value2 = 1,
        Value3 = 2,
        Value4 = 3
    }
}
