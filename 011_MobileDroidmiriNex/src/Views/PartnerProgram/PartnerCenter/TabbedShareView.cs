/*
 * Tabbed full-screen fragment for the partner center view model.
 */
namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter
{
    public class TabbedShareView : BaseFullScreenTabbedFragment<Mobile.ViewModels.PartnerProgram.PartnerCenter.PartnerCenterViewModel>
    {
    }
}
