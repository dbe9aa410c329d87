/*
 * Crypto experience answers, five options valued 0 to 4.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum CryptoExperience
    {
        Value1 = 0,
        Value2 = 1,
        Value3 = 2,
        Value4 = 3,
        Value5 = 4
    }
}
