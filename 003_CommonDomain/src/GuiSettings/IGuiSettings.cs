/*
 * Exposes one typed settings section, constrained to ISettingsSection, together with extended
 * readiness status.
 */
using Common.Domain.Application.Ready;
using Core.GuiSettings.Model;

namespace Common.Domain.GuiSettings
{
    public interface IGuiSettings<TSection> : IReadyStatusProviderExtended
        where TSection : ISettingsSection
    {
        TSection Section { get; }
    }
}
