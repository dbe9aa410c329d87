
/*
 * Five profile answer values for regular financial commitments, numbered implicitly from Rent as 0
 * to NoRegularFinancialCommitments as 4.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum FinancialCommitments
    {
        Rent,
        Loan,
        MortgagePayments,
        Other,
        NoRegularFinancialCommitments
    }
}
