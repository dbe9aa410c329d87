/*
 * Settings storage tied to one ImmutableSimplifiedBrokerName. It returns typed ISettingsSection
 * sections and accepts an IGuiSettingsSectionsProvider through SetSectionProvider.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Application.Ready;
using Core.GuiSettings.Model;

namespace Common.Domain.Repositories
{
    public interface ICIdGuiSettingsStorage : IReadyStatusProviderExtended
    {
        string ImmutableSimplifiedBrokerName { get; }
        T GetSection<T>() where T : ISettingsSection;
        void SetSectionProvider(IGuiSettingsSectionsProvider sectionsProvider);
    }
}
