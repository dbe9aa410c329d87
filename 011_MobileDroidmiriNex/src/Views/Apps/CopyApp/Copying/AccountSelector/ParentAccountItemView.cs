/*
 * Renders a parent account row of the selector list. It shows its login, a live or demo icon and
 * details, and handles the case where the account needs confirmation. When IsConfirmationRequired
 * is true, the three content views are faded through an alpha converter and the row stops being
 * clickable. A separate overlay click area is then shown, along with a localized label, and it
 * routes taps to ConfirmationRequiredCommand instead. Localize sets the label text once, apart
 * from the bindings.
 */
using Android.Views;
using AndroidX.AppCompat.Widget;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.AccountSelector
{
    /// <summary>
    /// Used for list entries, while SelectedParentAccountItemView presents the same view model type
    /// with a fixed layout and fewer bindings.
    /// </summary>
    public class ParentAccountItemView : BaseListItemView<ParentAccountItemView, IParentAccountSelectorItemViewModel>
    {
        public ParentAccountItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        protected override void CreateBindings(BindingDescriptionSet<ParentAccountItemView, IParentAccountSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(AccountLoginTextView, vm => vm.Title);
            // IsLive true maps to the real account status drawable and false to the demo status
            // drawable.
            bindingSet.BindDrawableId(AccountIconImageView, vm => vm.IsLive, isLive => isLive ? Resource.Drawable.icon_account_real_status : Resource.Drawable.icon_account_demo_status);
            bindingSet.BindText(ParentAccountDetailsTextView, vm => vm.Details);

            // All three content views share the same converter from IsConfirmationRequired to
            // alpha, so they fade together. The bindings are one way because alpha is never
            // written back.
            bindingSet.BindProperty(AccountLoginTextView, v => v.Alpha, vm => vm.IsConfirmationRequired, BooleanToUnavailableAlphaConverter.Instance, bindMode: BindingMode.OneWay);
            bindingSet.BindProperty(AccountIconImageView, v => v.Alpha, vm => vm.IsConfirmationRequired, BooleanToUnavailableAlphaConverter.Instance, bindMode: BindingMode.OneWay);
            bindingSet.BindProperty(ParentAccountDetailsTextView, v => v.Alpha, vm => vm.IsConfirmationRequired, BooleanToUnavailableAlphaConverter.Instance, bindMode: BindingMode.OneWay);
            // Clearing Clickable while confirmation is required keeps the row itself from taking
            // taps, so only the overlay below reacts.
            bindingSet.BindOneWay(Content, (v, isConfirmationRequired) => v.Clickable = !isConfirmationRequired, vm => vm.IsConfirmationRequired);

            // The label and the overlay click area use the same flag, so the tappable area appears
            // exactly when the row is disabled.
            bindingSet.BindVisibility(ConfirmationRequiredTextView, vm => vm.IsConfirmationRequired);
            bindingSet.BindVisibility(ConfirmationRequiredClickArea, vm => vm.IsConfirmationRequired);
            bindingSet.BindClick(ConfirmationRequiredClickArea, vm => vm.ConfirmationRequiredCommand);
        }

        /// <summary>
        /// The base Localize runs first, then the static confirmation label text is set from the
        /// localized strings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            ConfirmationRequiredTextView.Text = MobileStrings.ConfirmationRequiredTitle;
        }

        /// <summary>
        /// Each view is resolved inside Content on every access and is not cached.
        /// </summary>
        private TextView AccountLoginTextView => Content.FindViewById<TextView>(Resource.Id.AccountLoginTextView);
        private AppCompatImageView AccountIconImageView => Content.FindViewById<AppCompatImageView>(Resource.Id.AccountIconImageView);
        private TextView ParentAccountDetailsTextView => Content.FindViewById<TextView>(Resource.Id.ParentAccountDetailsTextView);
        private TextView ConfirmationRequiredTextView => Content.FindViewById<TextView>(Resource.Id.ConfirmationRequiredTextView);
        private View ConfirmationRequiredClickArea => Content.FindViewById<View>(Resource.Id.ConfirmationRequiredClickArea);
    }
}
