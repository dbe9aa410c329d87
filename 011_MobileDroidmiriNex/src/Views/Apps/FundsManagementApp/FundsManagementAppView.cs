/*
 * Full-screen tabbed fragment for the funds management view model, with all behavior coming from
 * the base class.
 */
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.Apps.FundsManagementApp;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp
{
  public class FundsManagementAppView : BaseFullScreenTabbedFragment<FundsManagementViewModel>
  {
  }
}
