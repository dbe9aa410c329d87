/*
 * Appropriateness test limits: a score barrier of 30, out of a maximum score of 100.
 */
namespace Common.Domain.ProfileManagement
{
    public static class KycProfileManagementAppropriatenessTestConstants
    {
        public const int ScoreBarrier = 30;
        public const int MaxScore = 100;
    }
}
