/*
 * Income sources with explicit values 1 to 8 in sequence, so each member's number is fixed and the
 * default 0 matches no member.
 */
using System.ComponentModel;

namespace Common.Domain.ProfileManagement.Enums
{
    public enum SourceOfIncome
    {
        PartnerParentFamily = 1,
        BenefitsBorrowing = 2,
        PrivatePension = 3,
        StatePension = 4,
        Other = 5,
        SavingsInvestments = 6,
        Employment = 7,
        Inheritance = 8
    }
}
