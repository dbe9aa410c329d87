/*
 * Employment status answers, from employed to student, valued 0 to 4.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum EmploymentStatus
    {
        Employed = 0,
        SelfEmployed = 1,
        Retired = 2,
        Unemployed = 3,
        Student = 4
    }
}
