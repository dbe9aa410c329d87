/*
 * Reports whether profile management is enabled as a nullable bool. The value is null until the
 * profile-management GUI settings are ready and otherwise mirrors the section's IsEnabled flag. It
 * re-evaluates through Invalidate when readiness changes and unsubscribes in Dispose.
 */
using Common.Domain.GuiSettings;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.GuiSettings.Model;

namespace Common.Domain.ProfileManagement
{
  [Export(InstanceKind.Singleton, typeof(IProfileManagementAvailabilityValueSource))]
  public class ProfileManagementAvailabilityValueSource :
    ValueSource<bool?>, IProfileManagementAvailabilityValueSource
  {
    private readonly IGuiSettings<ProfileManagementSettingsSection> _settings;

    public ProfileManagementAvailabilityValueSource(
      IGuiSettings<ProfileManagementSettingsSection> settings) : base(ThreadKind.Main)
    {
      _settings = settings;
      _settings.IsReadyChanged += Invalidate;
    }

    protected override bool? CalculateValue()
    {
      if (_settings.IsReady == false)
      {
        return null;
      }

      return _settings.Section.IsEnabled;
    }

    public void Dispose()
    {
      _settings.IsReadyChanged -= Invalidate;
    }
  }
}
