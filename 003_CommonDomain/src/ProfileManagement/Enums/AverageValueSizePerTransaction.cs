/*
 * Answers for average transaction size: low, average or high.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum AverageValueSizePerTransaction
    {
        Low,
        Average,
        High,
    }
}
