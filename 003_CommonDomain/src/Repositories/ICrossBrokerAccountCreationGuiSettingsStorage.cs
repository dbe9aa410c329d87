/*
 * An ICIdGuiSettingsStorage whose section provider can also be cleared with ClearProvider.
 */
using System.Diagnostics.CodeAnalysis;

namespace Common.Domain.Repositories
{
    public interface ICrossBrokerAccountCreationGuiSettingsStorage : ICIdGuiSettingsStorage
    {
        void ClearProvider();
    }
}
