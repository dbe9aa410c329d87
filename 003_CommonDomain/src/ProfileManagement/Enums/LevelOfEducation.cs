
/*
 * Education levels with explicit values 1 to 8; BachelorDegree (7) and MasterDegree (8) follow
 * NoneOfTheAbove (6), so a larger number does not mean a higher degree.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum LevelOfEducation
    {
        Secondary = 1,
        HighSchool = 2,
        UndergraduateDegree = 3,
        PostgraduateDegree = 4,
        DoctorDegree = 5,
        NoneOfTheAbove = 6,
        BachelorDegree = 7,
        MasterDegree = 8
    }
}
