/*
 * Runs the appropriateness test on a KYC profile. It returns a nullable pass flag and gives the
 * score as an out value. The service also reports readiness status and is disposable.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.ProfileManagement;

namespace Common.Domain.ProfileManagement
{
    public interface IKycProfileManagementAppropriatenessTestService : IReadyStatusProvider, IDisposable
    {
        bool? TryPass(IKycProfile kycProfile, out int score);
    }
}
