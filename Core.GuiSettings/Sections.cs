using System;
using System.Collections.Generic;

namespace Core.GuiSettings.Model
{
    /// <summary>A section of the GUI settings that a broker ships; each section type stands once in a provider.</summary>
    public interface ISettingsSection
    {
    }

    /// <summary>Hands out the GUI settings sections of one broker.</summary>
    public interface IGuiSettingsSectionsProvider
    {
        /// <summary>The section of type <typeparamref name="T"/>; a new one with its defaults when none was set.</summary>
        T GetSection<T>() where T : ISettingsSection;
    }

    /// <summary>Whether the profile management (KYC) screens are offered.</summary>
    public class ProfileManagementSettingsSection : ISettingsSection
    {
        public bool IsEnabled { get; set; }
    }
}

namespace Core.GuiSettings.Kyc
{
    using Core.GuiSettings.Model;

    /// <summary>The KYC rules of the user's country.</summary>
    public class KycPerCountrySettingsSection : ISettingsSection
    {
        /// <summary>Whether the appropriateness test applies; when false every client passes it.</summary>
        public bool IsAppropriatenessTestPassedEnabled { get; set; } = true;
    }

    /// <summary>The KYC part of the GUI settings.</summary>
    public class KycGuiSettings
    {
        public KycGuiSettings(IGuiSettingsSectionsProvider sectionsProvider)
        {
            KycPerCountrySettingsSection = sectionsProvider.GetSection<KycPerCountrySettingsSection>();
        }

        public KycPerCountrySettingsSection KycPerCountrySettingsSection { get; }
    }
}

namespace Core.GuiSettings
{
    using Core.GuiSettings.Model;

    /// <summary>
    /// The GUI settings sections of one broker, held in memory by section type.
    /// </summary>
    public class GUISettingsStorage : IGuiSettingsSectionsProvider
    {
        private readonly Dictionary<Type, ISettingsSection> _sections = new Dictionary<Type, ISettingsSection>();

        public GUISettingsStorage(params ISettingsSection[] sections)
        {
            foreach (var section in sections)
            {
                _sections[section.GetType()] = section;
            }
        }

        public T GetSection<T>() where T : ISettingsSection
        {
            if (!_sections.TryGetValue(typeof(T), out var section))
            {
                _sections[typeof(T)] = section = Activator.CreateInstance<T>();
            }

            return (T)section;
        }
    }
}
