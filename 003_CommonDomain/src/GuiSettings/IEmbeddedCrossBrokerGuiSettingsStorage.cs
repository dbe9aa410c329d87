/*
 * Looks up a GUI settings sections provider by a broker's immutable simplified name using the Try
 * pattern. The original broker's provider is returned by its own method.
 */
using Core.GuiSettings.Model;

namespace Common.Domain.GuiSettings
{
    public interface IEmbeddedCrossBrokerGuiSettingsStorage
    {
        bool TryGetGuiSectionsProvider(string immutableSimplifiedBrokerName, out IGuiSettingsSectionsProvider sectionsProvider);

        IGuiSettingsSectionsProvider GetOriginalBrokerGuiSectionsProvider();
    }
}
