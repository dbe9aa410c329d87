/*
 * Marital status answers numbered implicitly from Married as 0 to Single as 3.
 */
using System;

namespace Common.Domain.ProfileManagement.Enums
{
    public enum MaritalStatus
    {
        Married,
        MarriedWithKids,
        SingleParent,
        Single
    }
}
