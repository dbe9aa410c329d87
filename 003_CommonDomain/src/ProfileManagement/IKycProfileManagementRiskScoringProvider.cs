/*
 * Computes an integer risk score for a KYC profile.
 */
using Common.Domain.CId.ProfileManagement;

namespace Common.Domain.ProfileManagement
{
    public interface IKycProfileManagementRiskScoringProvider
    {
        int CalculateScore(IKycProfile kycProfile);
    }
}
