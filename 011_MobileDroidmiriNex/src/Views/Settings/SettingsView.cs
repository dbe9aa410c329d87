/*
 * Settings screen with a SettingsViewModel; it adds nothing, so all its behaviour comes from
 * BaseFullScreenTabbedFragment.
 */
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.AppBar;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Settings;

namespace Mobile.Droid.miriNex.Views.Settings
{
    public class SettingsView : BaseFullScreenTabbedFragment<SettingsViewModel>
    {
    }
}
