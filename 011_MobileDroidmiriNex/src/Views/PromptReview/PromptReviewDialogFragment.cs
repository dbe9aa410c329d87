/*
 * Shows a yes/no dialog whose description comes from an IPromptReviewViewModel: Yes runs the
 * submit command and No runs the cancel command. Both overrides call their base version first,
 * then add this dialog's bindings and captions.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure;
using Mobile.ViewModels.Dialogs.PromptReview;

namespace Mobile.Droid.miriNex.Views.PromptReview;

public sealed class PromptReviewDialogFragment : BaseDialogFragment<IPromptReviewViewModel>
{
    #region View refs

    /// <summary>
    /// Each view ref is an expression-bodied property, so FindViewById runs again on every access.
    /// </summary>
    private TextView         DescriptionTextView => FindViewById<TextView        >(Resource.Id.DescriptionTextView);
    private Button           NoButton            => FindViewById<Button          >(Resource.Id.NoButton);
    private Button           YesButton           => FindViewById<Button          >(Resource.Id.YesButton);

    #endregion

    #region Overrides

    protected override int LayoutId => Resource.Layout.PromptReviewDialogFragment;

    protected override void CreateBindings(global::Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseDialogFragment<IPromptReviewViewModel>, IPromptReviewViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // OneTime reads Description once, so later changes to it do not update the text.
        bindingSet.BindText           (DescriptionTextView, vm => vm.Description, BindingMode.OneTime);
        // Ties both the tap and the button's enabled state to the command.
        bindingSet.BindClickAndEnability(YesButton, vm => vm.SubmitCommand);
        bindingSet.BindClickAndEnability(NoButton,  vm => vm.CancelCommand);
    }

    protected override void Localize(global::Android.Views.View view)
    {
        base.Localize(view);

        // Captions come from localized strings, not from the layout.
        NoButton.Text          = LocalizedStrings.MobileStrings.No;
        YesButton.Text          = LocalizedStrings.MobileStrings.Yes;
    }

    #endregion
}
