/*
 * Shows a dialog that asks for a new watchlist name when the current one is read-only, bound to
 * IDuplicatePopularMarketWatchlistDialogFragmentViewModel. The view model supplies the name, the
 * description and the cancel and submit commands. The header, hint and button labels are set once
 * from localized strings. Cancelling can happen through the button or by tapping outside, and both
 * paths run the same command.
 */
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using Core.Binding.BindingContext;
using Google.Android.Material.Button;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;

using LocalizedStrings = global::Mobile.LocalizedStrings.MobileStrings;

public sealed class DuplicatePopularMarketWatchlistDialogFragment : BaseDialogFragment<IDuplicatePopularMarketWatchlistDialogFragmentViewModel>
{
    protected override int LayoutId => Resource.Layout.duplicate_popular_market_watchlist_dialog_fragment;

    protected override bool IsTouchOutsideCancelable => true;

    /// <summary>
    /// Each of these properties looks its view up again on every read rather than caching it.
    /// </summary>
    private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.header_textview);
    private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.description_textview);
    private TextInputLayout NameTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.name_edit_text);
    private Button CancelButton => FindViewById<Button>(Resource.Id.cancel_button);
    private Button OkButton => FindViewById<Button>(Resource.Id.ok_button);

    protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IDuplicatePopularMarketWatchlistDialogFragmentViewModel>, IDuplicatePopularMarketWatchlistDialogFragmentViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        bindingSet.BindTextInputLayout(NameTextInputLayout, vm => vm.Name);
        // Description is bound one way, from view model to view, because the dialog only displays
        // it.
        bindingSet.BindText(DescriptionTextView, (model) => model.Description, Core.Binding.Bindings.BindingMode.OneWay);
        bindingSet.BindClickAndEnability(CancelButton, model => model.CancelCommand);
        bindingSet.BindClickAndEnability(OkButton, model => model.SubmitCommand);
        // Tapping outside, which IsTouchOutsideCancelable allows, reaches CancelCommand through
        // the fragment's TouchedOutside target, just like the Cancel button.
        bindingSet.Bind(this).For("TouchedOutside").To(vm => vm.CancelCommand);
    }

    protected override void Localize(View view)
    {
        base.Localize(view);

        // Only static labels are set here; the description text comes from the binding above.
        HeaderTextView.Text = LocalizedStrings.DuplicatePopularMarketWatchlistDialogView_ThisWatchlistIsReadOnly;
        NameTextInputLayout.Hint = LocalizedStrings.DuplicatePopularMarketWatchlistDialogView_NewWatchlistName;
        ((TextView)CancelButton).Text = LocalizedStrings.Cancel;
        ((TextView)OkButton).Text = LocalizedStrings.OK;
    }
}
