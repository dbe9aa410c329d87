/*
 * Exposes the KYC GUI settings with extended readiness status, and it is disposable.
 */
using System;
using Common.Domain.Application.Ready;
using Core.GuiSettings.Kyc;

namespace Common.Domain.ProfileManagement
{
    public interface IKycSettingsProvider : IReadyStatusProviderExtended, IDisposable
    {
        KycGuiSettings Settings { get; }
    }
}
