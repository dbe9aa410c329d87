using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Settings
{
    /// <summary>
    /// The targets' settings: whether the chart shows every support and resistance level of a target or only the
    /// nearest ones. One instance for the application, so the chart's target levels read what the screen set.
    /// </summary>
    [Export(typeof(TargetSettingsViewModel), InstanceKind.Singleton)]
    public sealed class TargetSettingsViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private bool _displayAllSupportResistances;

        public string AnalyticScreenId => "TargetSettings";

        public bool DisplayAllSupportResistances
        {
            get => _displayAllSupportResistances;
            set => SetProperty(ref _displayAllSupportResistances, value);
        }
    }
}
