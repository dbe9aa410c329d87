using System.Collections.Generic;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Settings
{
    /// <summary>The settings screen: its tabs (general, alerts, quick trade, assets) that the build offers.</summary>
    public sealed class SettingsViewModel : TabbedPageViewModelBase
    {
        public SettingsViewModel(IEnumerable<ITabViewModel> tabs) : base(tabs)
        {
        }

        public override string AnalyticScreenId => "Settings";
    }
}
