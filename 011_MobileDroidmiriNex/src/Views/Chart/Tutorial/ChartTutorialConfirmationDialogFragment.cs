/*
 * Shows a dialog that offers the chart tutorial, with three buttons each bound to one view model
 * command for click and enabled state, and with the title, body and button captions set from
 * localized strings.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;

namespace Mobile.Droid.miriNex.Views.Chart.Tutorial
{
    public sealed class ChartTutorialConfirmationDialogFragment : BaseDialogFragment<IChartTutorialConfirmationDialogFragmentViewModel>
    {
        #region ILayoutCreated

        protected override int LayoutId => Resource.Layout.chart_settings_tutorial_confirmation_layout;

        /// <summary>
        /// Each button's click runs its command, and its enabled state follows whether that command
        /// can execute.
        /// </summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IChartTutorialConfirmationDialogFragmentViewModel>, IChartTutorialConfirmationDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            //Bind command
            bindingSet
                .BindClickAndEnability(NoThanksButton, vm => vm.NoThanksCommand)
                .BindClickAndEnability(LaterButton, vm => vm.LaterCommand)
                .BindClickAndEnability(StartButton, vm => vm.StartCommand);
        }

        /// <summary>
        /// Texts are set in code from localized strings rather than taken from the layout.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            TitleTextView.Text = MobileStrings.ImprovedChartPanel;
            ContentTextView.Text = MobileStrings.NewFeaturesHaveBeenAddedFindOutHowToUseThem;
            NoThanksButton.Text = MobileStrings.NoThanks;
            LaterButton.Text = MobileStrings.Later;
            StartButton.Text = MobileStrings.Start;
        }

        #endregion
        
        #region View
        /// <summary>
        /// Each view accessor calls FindViewById on every access, so it returns null until the
        /// layout has been inflated.
        /// </summary>
        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.chart_tutorial_image_view);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.chart_tutorial_title_text_view);
        private TextView ContentTextView => FindViewById<TextView>(Resource.Id.chart_tutorial_content_text_view);
        private Button LaterButton => FindViewById<Button>(Resource.Id.chart_tutorial_later_button);
        private Button NoThanksButton => FindViewById<Button>(Resource.Id.chart_tutorial_no_thanks_button);
        private Button StartButton => FindViewById<Button>(Resource.Id.chart_tutorial_start_button);
        #endregion
    }
}
